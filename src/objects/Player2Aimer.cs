/*
 * Shows player two's aim marker circling Player2X/Y at 30 pixels and fires a Grapple2 on NumZero.
 * The static IsActive flag links the two. The marker removes itself once Grapple2 clears the flag.
 */
using System;
using Otter;
using Puppyups.Utilities;

namespace Puppyups.objects
{
    class Player2Aimer : Entity
    {
    private Spritemap<string> _spriteMap;
    public static bool IsActive = false;
    private bool _isThereAGrapple;
    private string _direction;


    double angle = Rand.Angle;

    public Player2Aimer(string direction) : base ()
        {
        _direction = direction;

        _spriteMap = new Spritemap<string> ("assets/gfx/objects/playerTwoAimers.png", 10, 10);

        _spriteMap.Add ("main", new[] { 0,1,2,3 }, new[] { 7f,7f });
        _spriteMap.Play ("main", true);
        _spriteMap.CenterOrigin ();
        Graphic = _spriteMap;

            IsActive = true;

            SoundManager.PlayRequestedSound("_p2aimer", 1);

            // Example: "right" is π, so cos is -1 and the marker sits 30 right of the player; "up"
            // is π/2, putting it 30 above.
            if (_direction == "up") angle = Math.PI / 2;
            if (_direction == "left") angle = Math.PI * 2;
            if (_direction == "right") angle = Math.PI;
            if (_direction == "down") angle = Math.PI * 1.5;
        }

        public override void Update()
        {
            base.Update();

        var control = Global.Player2Session.Controller;
            X = Global.Player2X - 30f * (float)Math.Cos(angle);
            Y = Global.Player2Y - 30f * (float)Math.Sin(angle);

        // These run after the position update, so a direction change shows one frame later; Right
        // is checked last and overrides the others.
        if (control.Button("Left").Pressed) angle = Math.PI * 2;
        if (control.Button("Up").Pressed) angle = Math.PI / 2;
        if (control.Button("Down").Pressed) angle = (Math.PI * 1.5);
        if (control.Button("Right").Pressed) angle = Math.PI;

        // Fires at most once per aimer, from the marker's current spot toward the line away from
        // player two.
        if (control.Button("NumZero").Pressed && _isThereAGrapple == false) {
            _isThereAGrapple = true;
            Scene.Add (new Grapple2 (X, Y, Global.Player2X, Global.Player2Y));
            }

            if (angle > (Math.PI * 2)) angle = 0;
            if (angle < 0) angle = (Math.PI * 2);

        if (IsActive == false) {
            Destroy();
            }
        }


        /// <summary>
        /// Destroy also clears IsActive, so removing the aimer from outside ends the aim phase too.
        /// </summary>
        public void Destroy()
        {
        IsActive = false;
        RemoveSelf();
        }
        

    }
    }
