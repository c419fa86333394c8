/*
 * Fires one homing blast-bug bullet by requesting a bullet with isActive false at this position,
 * copying this rotation onto it and starting its player tracking.
 */
using SgkUbhObjectPool;

public class CtrMissibleBlastBug : UbhBaseShot
{
	private void Start()
	{
	}

	public override void Shot()
	{
		UbhBullet bullet = GetBullet(base.transform.position, isActive: false);
		if (bullet != null)
		{
			bullet.transform.rotation = base.transform.rotation;
			BulletBlastBugControll component = bullet.GetComponent<BulletBlastBugControll>();
			component.FindPlayer();
		}
	}
}
