/*
 * Keeps one AudioSource per role sound. Each is built on first play from a clip under Resources
 * and placed below a singleton object that is made on first Instance access. PlayRoleSound cancels
 * any fade in progress and restarts the sound at full volume. StopRoleSound either stops at once
 * or records a fade start time and length, and Update then lowers the volume linearly each frame
 * until it stops the source. The two fade dictionaries share keys, and an entry in them marks a
 * source as fading.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PeldeRia
{
    /// <summary>
    /// Plays the role sounds: one looping AudioSource per sound on a child named after it, active
    /// while it plays; a stop fades the volume out over the given seconds.
    /// </summary>
    public class AdapterForAudioToolKit : MonoBehaviour
    {
        private static AdapterForAudioToolKit mInstance;

        private Dictionary<RoleSoundEnum, AudioSource> mRoleSources = new Dictionary<RoleSoundEnum, AudioSource>();
        /// <summary>
        /// Time.time at which each source began fading; a source is fading exactly while it has a
        /// key here.
        /// </summary>
        private Dictionary<AudioSource, float> mFadeStart = new Dictionary<AudioSource, float>();
        /// <summary>
        /// Fade duration in seconds, keyed like mFadeStart; StopRoleSound adds to both, and
        /// PlayRoleSound and StopNow remove from both.
        /// </summary>
        private Dictionary<AudioSource, float> mFadeLength = new Dictionary<AudioSource, float>();

        public static AdapterForAudioToolKit Instance
        {
            get
            {
                // mInstance is assigned only here, so a component placed on an object by hand is
                // never the Instance and a new object is made anyway.
                if (mInstance == null)
                {
                    mInstance = new GameObject("AdapterForAudioToolKit").AddComponent<AdapterForAudioToolKit>();
                }
                return mInstance;
            }
        }

        public void PlayRoleSound(RoleSoundEnum sound)
        {
            AudioSource source = GetRoleSource(sound);
            if (source == null)
            {
                return;
            }
            // Dropping the fade entries cancels a stop in progress, so Update does not cut off the
            // replayed sound.
            mFadeStart.Remove(source);
            mFadeLength.Remove(source);
            source.volume = 1f;
            source.gameObject.SetActive(true);
            source.Play();
        }

        public void StopRoleSound(RoleSoundEnum sound, float fade)
        {
            AudioSource source;
            // Does nothing for a sound never played, one already silent, or one already fading, so
            // a second stop does not restart the fade.
            if (!mRoleSources.TryGetValue(sound, out source) || !source.isPlaying || mFadeStart.ContainsKey(source))
            {
                return;
            }
            // A fade of zero or less stops at once, which also keeps Update from dividing by zero.
            if (fade <= 0)
            {
                StopNow(source);
                return;
            }
            mFadeStart[source] = Time.time;
            mFadeLength[source] = fade;
        }

        void Update()
        {
            // Iterates over a copy of the keys because StopNow removes entries while the loop
            // runs.
            List<AudioSource> fading = new List<AudioSource>(mFadeStart.Keys);
            for (int i = 0; i < fading.Count; i++)
            {
                AudioSource source = fading[i];
                // Fraction of the fade elapsed: a fade started at 10.0 with length 2 gives t =
                // 0.75 at 11.5, so the volume is 0.25.
                float t = (Time.time - mFadeStart[source]) / mFadeLength[source];
                if (t >= 1f)
                {
                    StopNow(source);
                }
                else
                {
                    source.volume = 1f - t;
                }
            }
        }

        /// <summary>
        /// Resets the volume to 1 after stopping so the next play starts at full volume, and hides
        /// the child object.
        /// </summary>
        private void StopNow(AudioSource source)
        {
            mFadeStart.Remove(source);
            mFadeLength.Remove(source);
            source.Stop();
            source.volume = 1f;
            source.gameObject.SetActive(false);
        }

        private AudioSource GetRoleSource(RoleSoundEnum sound)
        {
            AudioSource source;
            if (mRoleSources.TryGetValue(sound, out source))
            {
                return source;
            }
            // The path uses the enum name, so Walk loads Sound/Role/Walk.
            AudioClip clip = Resources.Load("Sound/Role/" + sound, typeof(AudioClip)) as AudioClip;
            if (clip == null)
            {
                // A missing clip is not cached, so each later play tries the load again and logs
                // again.
                Helper.LogError("AdapterForAudioToolKit: no role sound " + sound);
                return null;
            }
            GameObject obj = new GameObject(sound.ToString());
            obj.transform.parent = transform;
            source = obj.AddComponent<AudioSource>();
            source.clip = clip;
            source.loop = true;
            // Starts inactive; PlayRoleSound activates it.
            obj.SetActive(false);
            mRoleSources.Add(sound, source);
            return source;
        }
    }
}
