// Stand-in for the Facebook SDK: Facebook is never logged in here, its login is refused and its Graph API answers that no one is logged in.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET
    }

    public interface IResult
    {
        string Error { get; }

        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken
        {
            get { return null; }
        }

        public string TokenString { get; private set; }
    }

    public static class FB
    {
        const string NotLoggedIn = "Facebook is not logged in";

        public static bool IsLoggedIn
        {
            get { return false; }
        }

        public static void LogOut()
        {
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            // The callback runs at once, before this method returns; the Facebook SDK calls back
            // later, after its login flow.
            callback(new Result(NotLoggedIn));
        }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback)
        {
            callback(new Result(NotLoggedIn));
        }

        sealed class Result : ILoginResult, IGraphResult
        {
            internal Result(string error)
            {
                Error = error;
            }

            public string Error { get; private set; }

            public string RawResult
            {
                get { return string.Empty; }
            }
        }
    }
}
