// Stand-in for the Apollo SDK's Android resource lookup: an id derived from the name and type.
namespace Apollo
{
    public static class ApolloAndroidResTools
    {
        public static int GetResID(string name, string type)
        {
            int hash = 17;
            foreach (char c in type + "/" + name)
                hash = unchecked(hash * 31 + c);
            return 0x7f000000 | (hash & 0xffffff);
        }
    }
}
