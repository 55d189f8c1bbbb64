/*
 * Draws one 16x16 frame from plant16.png centred on (X, Y), with no hitbox set.
 */
using Otter;

namespace Puppyups.objects
{
    class Plant2 : Entity
    {
    private Spritemap<string> _spriteMap;

    public Plant2(float x, float y) : base()
        {
        X = x;
        Y = y;
        _spriteMap = new Spritemap<string> ("assets/gfx/objects/plant16.png", 16, 16);

        _spriteMap.Add ("main", new[] { 0 }, new[] { 7f,7f });
        _spriteMap.Play ("main", true);
        _spriteMap.CenterOrigin ();
        Graphic = _spriteMap;
        }
        }
    }
