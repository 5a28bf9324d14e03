namespace ZalroRen.Res
{
    /// <summary>
    /// What the opener of a view hands on to its OpenWindowCallBack.
    /// </summary>
    public class ResourceLoadParam
    {
        public object mParam;

        public ResourceLoadParam(object varParam)
        {
            mParam = varParam;
        }
    }
}
