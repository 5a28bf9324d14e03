/*
 * Base type for events sent through the event tables; SceneEventEx carries one payload value.
 */
namespace PeldeRia
{
    public class BaseEvent
    {
    }

    public class SceneEventEx<T> : BaseEvent
    {
        public T mParam;

        public SceneEventEx(T varParam)
        {
            mParam = varParam;
        }
    }
}
