/*
 * Places a 32x32 LABGUN-tagged entity looping frames 0 to 5; the sprite is centred on (X, Y) but
 * the hitbox is not offset to match.
 */
using System;
using Otter;

namespace Puppyups.objects
{
    class LabGun : Entity
    {
    private Spritemap<string> _spriteMap;

    public LabGun(float x, float y) : base()
        {
        X = x;
        Y = y;
        _spriteMap = new Spritemap<string> ("assets/gfx/entities/LabGun.png", 32, 32);
        SetHitbox (32, 32, (int)Global.Type.LABGUN);
        _spriteMap.Add ("main", new[] { 0, 1, 2,3,4,5 }, new[] { 10f,10f });
        _spriteMap.Play ("main", true);
        _spriteMap.CenterOrigin ();
        Graphic = _spriteMap;
        }

    public void Destroy()
        {
        RemoveSelf();
        }

        }
    }
