// Stand-in for UnityEngine.Social: no Game Center or Play Games here, so the local user is never signed in and has no id or name.
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get; } = new LocalUser();

        sealed class LocalUser : ILocalUser
        {
            public string id
            {
                get { return string.Empty; }
            }

            public string userName
            {
                get { return string.Empty; }
            }

            public bool authenticated
            {
                get { return false; }
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        string id { get; }

        string userName { get; }

        bool authenticated { get; }
    }
}
