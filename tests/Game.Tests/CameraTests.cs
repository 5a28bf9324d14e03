/*
 * Drives the battle camera rig alone, without a match: Rig makes a red hero, loads the rig from
 * resources and lets it settle for a second, then tests raise the hero's events or feed
 * FingerGestures pinches, drags and swipes, stepping the clock in 1/30 s frames. Poses are checked
 * within small tolerances against the top-down and 3D values below, and GameCameraMachine's last
 * state tells which state was left. Dispose clears the hero and the clock after each test, since
 * both are shared by all test classes.
 */
using System;
using BELRODEX;
using PeldeRia;
using UnityEngine;
using Object = UnityEngine.Object;

// The battle camera rig (view Scene/Battle/Camera): GameCameraMachine, its states and ListenForCamera.
public class CameraTests : IDisposable
{
    /// <summary>
    /// Thirty frames a second; Run(Frame) is exactly one step.
    /// </summary>
    const float Frame = 1f / 30f;
    static readonly Vector3 TopPos = new Vector3(0, 18, 0), TopAngles = new Vector3(90, -90, 0);
    /// <summary>
    /// Pose compares within 0.01 units and 0.1 degrees, so the long decimals in ThreeDAngles need
    /// not be hit exactly.
    /// </summary>
    static readonly Vector3 ThreeDPos = new Vector3(7.35f, 8.57f, 7.09f), ThreeDAngles = new Vector3(40.84999f, -134.4849f, 0.4308f);

    Player mHero;
    GameObject mRig;

    Camera Rig()
    {
        Time.Reset();
        mHero = new Player(new PlayerData(), AirplaneColor.Red);
        // The hero is set before the rig is made; DestroyedListenerLetsGoOfTheHero relies on the
        // rig's listener holding this hero.
        PlayerManager.GetSingleton().pHero = mHero;
        mRig = (GameObject)Object.Instantiate(Resources.Load("Scene/Battle/Camera"));
        // One second lets the rig start and settle into its top-down pose.
        Run(1);
        return CameraController.GetInstance().MainCamera;
    }

    public void Dispose()
    {
        PlayerManager.GetSingleton().pHero = null;
        Time.Reset();
    }

    static void Run(float seconds)
    {
        // No margin here, so float sums of 1/30 may give one frame more than seconds divided by
        // Frame.
        for (float t = 0; t < seconds; t += Frame) Time.Step(Frame);
    }

    void Raise(PlayerEventType type)
    {
        mHero.NofityPlayerEvent(new PlayerEvent(type));
        // A second after each event lets the camera finish its move before Pose is checked.
        Run(1);
    }

    static string LastState()
    {
        State last = GameCameraMachine.Instance.GetLastState();
        // Null until a state change has happened.
        return last == null ? null : last.pStateName;
    }

    static void Pose(Vector3 pos, Vector3 angles, Camera cam)
    {
        Assert.True(Vector3.Distance(pos, cam.transform.position) < 0.01f, "at " + cam.transform.position);
        // Rotations are compared as quaternions, so one orientation written with other Euler
        // numbers, such as -90 and 270, still passes; the message shows the actual values.
        Assert.True(Quaternion.Angle(Quaternion.Euler(angles), cam.transform.rotation) < 0.1f, "turned " + cam.transform.eulerAngles);
    }

    [Fact]
    public void BattleBeginsInTopDownView()
    {
        Camera cam = Rig();
        Pose(TopPos, TopAngles, cam);
        Assert.Equal(38f, cam.fieldOfView);
        Assert.Null(LastState());
    }

    [Fact]
    public void SwitchButtonTurnsBetweenTopDownAnd3DView()
    {
        Camera cam = Rig();
        // The state recorded is the one left: going to 3D leaves PlaneCamera, going back leaves
        // ThreeDimensionalCamera.
        Raise(PlayerEventType.PE_SwitchButtonClick);
        Pose(ThreeDPos, ThreeDAngles, cam);
        Assert.Equal("PlaneCamera", LastState());

        Raise(PlayerEventType.PE_SwitchButtonClick);
        Pose(TopPos, TopAngles, cam);
        Assert.Equal("ThreeDimensionalCamera", LastState());
    }

    [Theory]
    [InlineData(PlayerEventType.PE_SelfPlayerOperate)]
    [InlineData(PlayerEventType.PE_SelfAirplaneMoveBegin)]
    [InlineData(PlayerEventType.PE_DiceEnd)]
    [InlineData(PlayerEventType.PE_ChoicePlane)]
    public void HeroMomentsGoTo3DView(PlayerEventType type)
    {
        Camera cam = Rig();
        Raise(type);
        Pose(ThreeDPos, ThreeDAngles, cam);
    }

    [Fact]
    public void DestroyedListenerLetsGoOfTheHero()
    {
        Rig();
        Object.Destroy(mRig);
        // One step lets the destroy take effect before Instance is checked; the final notify
        // passes if nothing throws.
        Run(Frame);
        Assert.Null(GameCameraMachine.Instance);
        mHero.NofityPlayerEvent(new PlayerEvent(PlayerEventType.PE_SwitchButtonClick));
    }

    [Fact]
    public void StateChangesEndTheOldAndRememberIt()
    {
        Rig();
        GameCameraMachine machine = GameCameraMachine.Instance;
        // SetNextState records the state it leaves at once. The names below show SwitchView from
        // MovieCamera landing on PlaneCamera, and an unknown name changing nothing.
        machine.SetNextState("MovieCamera");
        Assert.Equal("PlaneCamera", LastState());

        machine.SwitchView();
        Assert.Equal("MovieCamera", LastState());

        machine.SetNextState("NoSuchCamera");
        Assert.Equal("MovieCamera", LastState());
        machine.SwitchView();
        Assert.Equal("PlaneCamera", LastState());
    }

    [Fact]
    public void LevelLoadedListenerRunsWhenTheRigStarts()
    {
        int loaded = 0;
        GameCameraMachine.LevelLoadedDelegate onLoaded = delegate { loaded++; };
        // The listener is static, so it is removed in finally, else later tests' rigs would add to
        // this count.
        GameCameraMachine.LevelLoadedListener += onLoaded;
        try
        {
            Rig();
        }
        finally
        {
            GameCameraMachine.LevelLoadedListener -= onLoaded;
        }
        Assert.Equal(1, loaded);
    }

    // Eases toward the target, checking every frame stays within the bounds.
    static float ZoomFor(Camera cam, float seconds)
    {
        for (float t = 0; t < seconds; t += Frame)
        {
            Time.Step(Frame);
            // Every frame is checked, not only the end.
            Assert.InRange(cam.fieldOfView, 20f, 38f);
        }
        return cam.fieldOfView;
    }

    [Fact]
    public void PinchZoomsWithin20And38Degrees()
    {
        Camera cam = Rig();
        // Worked: 38 - 15 × 1 = 23, reached within 2 s; after 0.1 s the view is still easing,
        // between 23.5 and 37.5. Pinch(-3) aims at 23 + 45 = 68, held to 38; Pinch(0.4f) aims at
        // 38 - 6 = 32, compared to two decimals.
        FingerGestures.Pinch(1);
        float half = ZoomFor(cam, 0.1f);
        Assert.InRange(half, 23.5f, 37.5f);
        // The first pinch eases from the view's own 38 degrees, 15 a centimetre.
        Assert.Equal(23f, ZoomFor(cam, 2));

        FingerGestures.Pinch(-3);
        Assert.Equal(38f, ZoomFor(cam, 2));

        FingerGestures.Pinch(0.4f);
        Assert.Equal(32f, ZoomFor(cam, 2), 2);
    }

    [Fact]
    public void DragPansOnlyIn3DViewAndInsideTheBox()
    {
        Camera cam = Rig();
        // In the top-down view a drag changes nothing.
        FingerGestures.Drag(100, 0);
        Run(Frame);
        Pose(TopPos, TopAngles, cam);

        Raise(PlayerEventType.PE_SwitchButtonClick);
        // In 3D a small drag moves the camera while its height stays 8.57 to three decimals.
        FingerGestures.Drag(20, 0);
        Vector3 moved = cam.transform.position;
        Assert.True(Vector3.Distance(ThreeDPos, moved) > 0.1f);
        Assert.Equal(ThreeDPos.y, moved.y, 3);

        // Drags far past each edge stop on the box: x and z stay within ±8 and the larger of them
        // sits on 8.
        foreach (Vector2 d in new[] { new Vector2(5000, 0), new Vector2(-5000, 0), new Vector2(0, 5000), new Vector2(0, -5000) })
        {
            FingerGestures.Drag(d.x, d.y);
            Vector3 p = cam.transform.position;
            Assert.InRange(p.x, -8f, 8f);
            Assert.InRange(p.z, -8f, 8f);
            Assert.Equal(8f, Math.Max(Math.Abs(p.x), Math.Abs(p.z)));
        }

        // A pinch far from the field of view stops dragging, one that lands near it allows it again.
        Vector3 at = cam.transform.position;
        FingerGestures.Pinch(1);
        FingerGestures.Drag(-200, 0);
        Assert.Equal(at, cam.transform.position);
        // Two seconds let the zoom reach the first pinch's target, so Pinch(0) aims where the view
        // already is and dragging works again.
        Run(2);
        FingerGestures.Pinch(0);
        FingerGestures.Drag(-200, 0);
        Assert.NotEqual(at, cam.transform.position);

        // The hero's turn in the 3D view brings the camera back to its start.
        Raise(PlayerEventType.PE_SelfPlayerOperate);
        Pose(ThreeDPos, ThreeDAngles, cam);
    }

    [Fact]
    public void OnlyAFastSwipeSwitchesView()
    {
        Camera cam = Rig();
        // A 1000 swipe leaves the top-down view and records no state; 1500 switches, so the
        // threshold lies between the two.
        FingerGestures.Swipe(1000);
        Run(1);
        Pose(TopPos, TopAngles, cam);
        Assert.Null(LastState());

        FingerGestures.Swipe(1500);
        Run(1);
        Pose(ThreeDPos, ThreeDAngles, cam);
    }
}
