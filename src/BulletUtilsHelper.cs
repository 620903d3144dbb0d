/*
 * Chooses the Bullet subclass from the template's Type (1 to 4), creates it for the given owner
 * and level, and moves it to pos before returning it for the caller to Shot.
 */
using System;
using UnityEngine;

public class BulletUtilsHelper
{
    public static Bullet Create(BulletTemplate t, Character c, int level, Vector3 pos)
    {
        Bullet b = null;
        if(t.Type == 1)
        {
            b = Bullet.Create<Bullet01>(t, c, level);
        }
        else if(t.Type == 2)
        {
            b = Bullet.Create<Bullet02>(t, c, level);
        }
        else if (t.Type == 3)
        {
            b = Bullet.Create<Bullet03>(t, c, level);
        }
        else if (t.Type == 4)
        {
            b = Bullet.Create<Bullet04>(t, c, level);
        }

        b.SetPosition(pos);

        return b;
    }
}
