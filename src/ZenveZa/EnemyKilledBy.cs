/*
 * Names what killed an enemy; BaseEnemy.SetDie passes Server.
 */
namespace ZenveZa
{
    public enum EnemyKilledBy
    {
        Player,
        DeadZone,
        Server
    }
}
