/*
 * Shows player one's aim marker 30 pixels from the player and fires a Grapple from the marker on
 * J. The static IsActive flag is shared with Grapple. The constructor sets it and the grapple
 * clears it, after which the marker removes itself.
 */
using System;
using Otter;
using Puppyups.Utilities;

namespace Puppyups.objects
{
    class Player1Aimer : Entity
    {
    private Spritemap<string> _spriteMap;
    public static bool IsActive = false;
    private bool _isThereAGrapple;
    private string _direction;


    double angle = Rand.Angle;

    public Player1Aimer(string direction) : base ()
        {
        _direction = direction;

        _spriteMap = new Spritemap<string> ("assets/gfx/objects/playerOneAimers.png", 10, 10);

        _spriteMap.Add ("main", new[] { 0,1,2,3 }, new[] { 7f,7f });
        _spriteMap.Play ("main", true);
        _spriteMap.CenterOrigin ();
        Graphic = _spriteMap;

            IsActive = true;

            SoundManager.PlayRequestedSound("_p1aimer", 1);

            // The marker sits opposite the cos/sin direction: "left" uses 2π, so cos is 1 and X
            // lands 30 left of the player; "down" uses 1.5π, so Y lands 30 below.
            if (_direction == "up") angle = Math.PI / 2;
            if (_direction == "left") angle = Math.PI * 2;
            if (_direction == "right") angle = Math.PI;
            if (_direction == "down") angle = Math.PI * 1.5;
        }

        public override void Update()
        {
            base.Update();

            X = Global.PlayerX - 30f * (float)Math.Cos(angle);
            Y = Global.PlayerY - 30f * (float)Math.Sin(angle);

            // Position is computed before keys change the angle, so a new direction takes effect
            // next frame; with several keys pressed, the later check wins (D last).
            if (Global.PlayerSession.Controller.Button("A").Pressed) angle = Math.PI * 2;
            if (Global.PlayerSession.Controller.Button("W").Pressed) angle = Math.PI / 2;
            if (Global.PlayerSession.Controller.Button("S").Pressed) angle = (Math.PI * 1.5);
            if (Global.PlayerSession.Controller.Button("D").Pressed) angle = Math.PI;

        // _isThereAGrapple allows one grapple per aimer instance; the grapple spawns at this
        // frame's marker position.
        if (Global.PlayerSession.Controller.Button("J").Pressed && _isThereAGrapple == false) {
            _isThereAGrapple = true;
            Scene.Add (new Grapple (X, Y, Global.PlayerX, Global.PlayerY));
            }

            // Clamps angle back into [0, 2π].
            if (angle > (Math.PI * 2)) angle = 0;
            if (angle < 0) angle = (Math.PI * 2);

        if (IsActive == false) {
            Destroy();
            }
        }


        public void Destroy()
        {
        RemoveSelf();
        }
        

    }
    }
