global using TypeGunPlayerShotBulletHell = TypePlaneShot;
