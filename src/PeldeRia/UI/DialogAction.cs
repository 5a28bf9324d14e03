/*
 * Defines the two dialog outcomes and a callback that gets the outcome plus a caller-supplied
 * parameter.
 */
using ZalroRen.Res;
using UnityEngine;

namespace PeldeRia.UI
{
    public enum DialogAction
    {
        OK,
        Cancel
    }

    public delegate void DialogActionDelegate(DialogAction varAction, object varParam);
}
