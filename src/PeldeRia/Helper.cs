/*
 * Thin logging wrappers over Log, and a layer setter for whole hierarchies.
 */
using UnityEngine;

namespace PeldeRia
{
    public static class Helper
    {
        public static void Log(string varText)
        {
            PeldeRia.Log.Info(varText);
        }

        public static void LogError(string varText)
        {
            PeldeRia.Log.Error(varText);
        }

        /// <summary>
        /// Puts the object and everything below it on the layer.
        /// </summary>
        public static void SetLayer(GameObject varObj, GameScene.LAYER varLayer)
        {
            // The true argument includes inactive children, so hidden parts change layer too.
            Transform[] tempAll = varObj.GetComponentsInChildren<Transform>(true);
            for (int i = 0; i < tempAll.Length; i++)
            {
                tempAll[i].gameObject.layer = (int)varLayer;
            }
        }
    }
}
