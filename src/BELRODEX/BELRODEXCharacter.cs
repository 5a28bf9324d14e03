/*
 * Wraps a plane's GameObject: setters for its position, rotation and body tilt, and lookups of its
 * motion components, its grid and a performer created once. The motion components are fetched from
 * the same object on every access, and the grid from its children, inactive ones included.
 * ExecuteCommand looks up the commander's command for a type and runs it, doing nothing when
 * either is missing.
 */
using PeldeRia;
using UnityEngine;
using ZalroRen.Character;

namespace BELRODEX
{
    /// <summary>
    /// A plane on the board: its motion machine, crossfader and commander, its hit grid, and the
    /// performer that plays its behaviour queues.
    /// </summary>
    public class BELRODEXCharacter : GTCharacter
    {
        /// <summary>
        /// The rotation that turns the plane to the screen.
        /// </summary>
        public Vector3 ScreenEulerAngles;

        /// <summary>
        /// The part SetBodyTilt leans.
        /// </summary>
        public Transform Body;

        /// <summary>
        /// Created on the first read of Performer and kept for the character's lifetime.
        /// </summary>
        private BehaviourPerformer mPerformer;
        private Quaternion mTargetRotation = Quaternion.identity;

        public BehaviourPerformer Performer
        {
            get
            {
                if (mPerformer == null)
                {
                    mPerformer = new BehaviourPerformer(this);
                }
                return mPerformer;
            }
        }

        /// <summary>
        /// This and the next two properties call GetComponent on each read and are null when the
        /// component is missing.
        /// </summary>
        public MotionMachine MotionMachine
        {
            get { return GetComponent<MotionMachine>(); }
        }

        public MotionCrossfader MotionCrossfader
        {
            get { return GetComponent<MotionCrossfader>(); }
        }

        public MotionCommander MotionCommander
        {
            get { return GetComponent<MotionCommander>(); }
        }

        public GridController GridController
        {
            // Passing true also finds a grid on an inactive child.
            get { return GetComponentInChildren<GridController>(true); }
        }

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public Quaternion pTargetRotation
        {
            get { return mTargetRotation; }
            set { mTargetRotation = value; }
        }

        public void SetPosition(Vector3 position)
        {
            transform.position = position;
        }

        public void SetRotation(Quaternion rotation)
        {
            transform.rotation = rotation;
        }

        public void FaceToScreen()
        {
            // Replaces the whole world rotation with ScreenEulerAngles.
            transform.rotation = Quaternion.Euler(ScreenEulerAngles);
        }

        public void SetBodyTilt(Quaternion tilt)
        {
            // The tilt is local to the plane, and nothing happens while Body is unassigned.
            if (Body != null)
            {
                Body.localRotation = tilt;
            }
        }

        public void ExecuteCommand(CharacterCommand type)
        {
            MotionCommander commander = MotionCommander;
            if (commander == null)
            {
                return;
            }
            // A type with no command in the commander does nothing.
            MotionCommander.Command command = commander.TryGet(type);
            if (command != null)
            {
                commander.Execute(command);
            }
        }

        public void Active(bool active, GameScene.LAYER layer)
        {
            // The layer is set before the object is switched on or off.
            Helper.SetLayer(gameObject, layer);
            gameObject.SetActive(active);
        }
    }
}
