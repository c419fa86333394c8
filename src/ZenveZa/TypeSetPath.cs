/*
 * Kinds of path setting an enemy may use; ActionSetPath has no members.
 */
namespace ZenveZa
{
    public enum TypeSetPath
    {
        NoAction,
        NewPathES,
        PathTurnES
    }

    public enum ActionSetPath
    {
    }
}
