/*
 * Defines a camera action base whose Execute and begin, update and end hooks are all empty, plus a
 * 3D-switch subclass that overrides none of them.
 */
using UnityEngine;

namespace BELRODEX
{
    public class CameraAction
    {
        public CameraAction()
        {

        }

        public virtual void Execute()
        {

        }

        public virtual void ActionBegin(GameCameraState state)
        {

        }

        public virtual void ActionEnd(GameCameraState state)
        {

        }

        public virtual void ActionUpdate(GameCameraState state)
        {

        }
    }

    public class SwitchTo3DCameraAction : CameraAction
    {
        public SwitchTo3DCameraAction()
        {

        }
    }
}
