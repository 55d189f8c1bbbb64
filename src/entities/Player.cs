/*
 * Runs the player entity: each frame it reads controller buttons, moves through a WASD axis that
 * collides with solids, picks walking, standing and shooting animations, and changes scene once
 * the player walks past Global.MW. When the static Pulled flag is set, keyboard input is replaced
 * by a fixed-length vector aimed at the grapple's position. GetDirection and GetVelocity compute
 * that vector, and it is forced into the movement axis until the player touches a grapple or
 * presses J. Shooting adds a Player1Aimer facing the last pressed direction and freezes movement
 * through _isShooting. Touching a lab gun sets the global gun flags, which gate both the shooting
 * animations and the exit from the hall.
 */
using System.Collections;
using System.Collections.Generic;
using Otter;
using Puppyups.objects;
using Puppyups.scenes;
using Puppyups.Utilities;
using static System.Math;

namespace Puppyups.entities {
    internal class Player : Entity {
        //booleans for checking if Player is colliding with something 
        public static bool canPlayerCollide = true;

        /// <summary>
        /// Static, so any code can set it to make the next Update rebuild the spritemap;
        /// LoadCorrectSpritemap clears it, and the constructor's call clears it before the first
        /// frame.
        /// </summary>
        public static bool isSpritemapChanged = true; // check if the first spritemap is changed or not 
        private Spritemap<string> _spriteMap; // pure sprite map

        //when moving or not?
        private bool _hMove;
        /// <summary>
        /// Both flags are recomputed from held keys on each normal frame; StopWalkingAnimations
        /// acts only when both are false.
        /// </summary>
        private bool _vMove;
        private BasicMovement movement;
        private static int StuckTimerMax = 3;
        private int _stuckTimer;

        // This is used to see which direction player is facing
        private bool IsL;
        /// <summary>
        /// All four start false and are set as a group, with exactly one true, when a direction key
        /// is pressed; until then J opens no aimer.
        /// </summary>
        private bool IsR;
        private bool IsU;
        private bool IsD;

        /// <summary>
        /// Set when an aimer is added and cleared when the grapple ends or is cancelled; while
        /// true, PressKeysForAnimation freezes movement, so the still shoot poses are chosen over
        /// the walking ones.
        /// </summary>
        private bool _isShooting;

        /// <summary>
        /// Angle from the player toward the grapple, written by GetDirection and read by
        /// GetVelocity; GetDirection keeps it in the range 0 to 2π.
        /// </summary>
        private double angleInRadians;
        private float _X;
        private float _Y;
        /// <summary>
        /// Length of the pull vector: GetVelocity scales the unit direction by this value.
        /// </summary>
        private float _grappleDragSpeed;

        public Player(float x, float y) {
            _hMove = true;
            _vMove = true;
            // The speed values passed here are replaced by Global.PlayerSpeed at the end of the
            // constructor.
            movement = new BasicMovement(400, 400, 400);
            _stuckTimer = StuckTimerMax;
            _grappleDragSpeed = 9f;
            X = x;
            Y = y;

            SetHitbox(9, 20, (int)Global.Type.PLAYER);
            // Shifts the 9x20 box left and up so that it sits around the entity's position instead
            // of starting at it.
            Collider.X = -5f;
            Collider.Y = -16f;

            #region Controls

            // The same axis instance is handed to the movement and also added as a component, so
            // it is updated along with the entity.
            var axes = Axis.CreateWASD();
            movement.Axis = axes;

            movement.Collider = Collider;
            // Only SOLID blocks walking; every other collision check in this class is a manual
            // Collide call in Update.
            movement.AddCollision((int)Global.Type.SOLID);

            AddComponents(axes, movement);

            #endregion

            LoadCorrectSpritemap();
            _spriteMap.CenterOrigin();

            movement.Speed = Global.PlayerSpeed;
        }

        /// <summary>
        /// Built by GetVelocity and pushed into the axis on every frame of a pull.
        /// </summary>
        private Vector2 velocity;

        public override void Update() {
            base.Update();
            var controller = Global.PlayerSession.Controller;
            // Publishes the position each frame for code outside this class that has no reference
            // to the player.
            Global.PlayerX = X;
            Global.PlayerY = Y;

            // Uses Down, not Pressed, so a Dog is added at the mouse position on every frame that
            // R is held.
            if (controller.Button("R").Down)
                Scene.Add<Dog>(new Dog(Scene.MouseX, Scene.MouseY));

            if (isSpritemapChanged)
                LoadCorrectSpritemap();

            // The InLab scene exits to InHall as soon as X reaches Global.MW. InHall exits to Yard
            // only when both gun flags are also true.
            foreach (var x in Global.GAME.Scenes) {
                if (x == Global.GAME.GetScene<InLab>())
                    if (X >= Global.MW) {
                        Global.GAME.RemoveScene();
                        Global.GAME.AddScene(new InHall());
                    }

                if (x == Global.GAME.GetScene<InHall>())
                    if (X >= Global.MW)
                        if (Global.IsPlayer1GunCollected &&
                            Global.IsPlayer2GunCollected) {
                            Global.GAME.RemoveScene();
                            Global.GAME.AddScene(new Yard());
                        }
            }

            // A pull clears any freeze an aimer caused and uses SpeedScale 25 instead of the 100
            // used for walking.
            if (Pulled) {
                movement.Freeze = false;
                movement.SpeedScale = 25;

                // The angle is computed only on the first pulled frame while the flag is true;
                // later frames reuse angleInRadians, so the pull keeps one straight line as the
                // player moves.
                if (OneTimeGrappleAngle) {
                    OneTimeGrappleAngle = false;
                    GetDirection(
                        (int) Global.GrappleX,
                        (int) Global.GrappleY,
                        (int) X,
                        (int) Y
                    );
                }

                GetVelocity(angleInRadians);

                // The forced state replaces WASD input until ReleaseState is called in one of the
                // exits below.
                movement.Axis.ForceState(velocity);

                var col = Collider.Collide(X, Y, Global.Type.GRAPPLE);

                // Reaching a grapple ends the pull: that grapple is destroyed, the shooting and
                // aiming flags are cleared, and keyboard control returns.
                if (col != null) {
                    var grapple = (Grapple) col.Entity;
                    grapple.Destroy();

                    Pulled = false;
                    _isShooting = false;
                    Player1Aimer.IsActive = false;
                    movement.Axis.ReleaseState();
                }

                // J during a pull cancels it and destroys every Grapple the entity can find, not
                // only the one the player is pulled toward.
                if (controller.Button("J").Pressed) {
                    var grapples = GetEntities<Grapple>();
                    foreach (var grapple in grapples) grapple.Destroy();

                    Pulled = false;
                    _isShooting = false;
                    Player1Aimer.IsActive = false;
                    movement.Axis.ReleaseState();
                }
            }
            else {
                // J while an aimer is out but before any pull cancels aiming the same way; on that
                // frame no walking input or animation is processed.
                if (controller.Button("J").Pressed && Player1Aimer.IsActive) {
                    var grapples = GetEntities<Grapple>();
                    foreach (var grapple in grapples) grapple.Destroy();

                    Pulled = false;
                    _isShooting = false;
                    Player1Aimer.IsActive = false;
                    movement.Axis.ReleaseState();
                }
                else {
                    //player dimensions and shooting
                    movement.SpeedScale = 100;
                    // Passes the four plain walking names; the gun-holding animations are chosen
                    // inside by fixed names.
                    PressKeysForAnimation(
                        controller,
                        "walkLeft", "walkRight", "walkUp", "walkDown"
                    );
                    #region move

                    // Holding either key of a pair counts as movement on that axis; the else-if
                    // order changes which check runs, not the result.
                    if (controller.Button("A").Down)
                        _hMove = true;
                    else if (controller.Button("D").Down)
                        _hMove = true;
                    else
                        _hMove = false;

                    if (controller.Button("W").Down)
                        _vMove = true;
                    else if (controller.Button("S").Down)
                        _vMove = true;
                    else
                        _vMove = false;

                    #endregion

                    // Runs after both flags are refreshed, so a frame with no held keys swaps
                    // walking animations for standing ones.
                    StopWalkingAnimations();
                }
            }

            // Checked on every frame, whether or not a pull is active.
            var collider = Collider.Collide(X, Y, (int)Global.Type.LABGUN);
            if (collider != null) {
                Global.GAME.Coroutine.Start(GotGun());
                var collectedGun = (LabGun) collider.Entity;
                Global.IsPlayer1GunCollected = true;
                // In single-player the second flag is set too, so the InHall exit condition above
                // can be met by one player.
                if (!Global.IsTwoPlayerActive) Global.IsPlayer2GunCollected = true;

                collectedGun.Destroy();
            }
        }

        /// <summary>
        /// Started on the game's coroutine runner from Update; it waits 170 frames between the two
        /// sounds so they play in sequence without holding up the frame.
        /// </summary>
        public static IEnumerator GotGun() {
            SoundManager.PlayRequestedSound("_aaaa");
            yield return Coroutine.Instance.WaitForFrames(170);
            SoundManager.PlayRequestedSound("_manwhatwas");
        }


        /// <summary>
        /// Rebuilds the spritemap from scratch. The flag is cleared first so that the next Update
        /// does not rebuild again. The new map always starts on standDown and unflipped, so any
        /// walking or shooting animation that was playing is dropped.
        /// </summary>
        public void LoadCorrectSpritemap() {
            isSpritemapChanged = false;
            _spriteMap?.Clear();
            _spriteMap = null;

            // The sheet is cut into 50x50 cells; the frame indices in AddNewSprites refer to these
            // cells.
            _spriteMap = new Spritemap<string>("assets/gfx/entities/player.png", 50, 50);
            AddNewSprites();
            _spriteMap.Update();
            _spriteMap.CenterOrigin();
            _spriteMap.Play("standDown");
            _spriteMap.FlippedX = false;
            // Assigning Graphic is what makes the entity render the new map instead of the old
            // one.
            Graphic = _spriteMap;
        }

        /// <summary>
        /// The left variants reuse the right-facing frames and rely on the callers setting
        /// FlippedX. Each animation passes the same value for both numeric arguments to Add.
        /// </summary>
        public void AddNewSprites() {
            var moveSpeed = 6f;
            var upDownMoveSpeed = 6f;
            _spriteMap.Add("standRight", new[] {0}, moveSpeed, moveSpeed);
            _spriteMap.Add("standLeft", new[] {0}, moveSpeed, moveSpeed);
            _spriteMap.Add("standUp", new[] {0}, moveSpeed, moveSpeed);
            _spriteMap.Add("standDown", new[] {0}, moveSpeed, moveSpeed);

            _spriteMap.Add("walkRight", new[] {1, 2, 3, 4}, moveSpeed, moveSpeed);
            _spriteMap.Add("walkLeft", new[] {1, 2, 3, 4}, moveSpeed, moveSpeed);
            _spriteMap.Add("walkUp", new[] {1, 2, 3, 4}, upDownMoveSpeed, upDownMoveSpeed);
            _spriteMap.Add("walkDown", new[] {1, 2, 3, 4}, upDownMoveSpeed, upDownMoveSpeed);

            _spriteMap.Add("shootRight", new[] {5}, moveSpeed, moveSpeed);
            _spriteMap.Add("shootLeft", new[] {5}, moveSpeed, moveSpeed);
            _spriteMap.Add("shootUp", new[] {7}, moveSpeed, moveSpeed);
            _spriteMap.Add("shootDown", new[] {9}, moveSpeed, moveSpeed);

            _spriteMap.Add("walkShootRight", new[] {5, 6}, moveSpeed, moveSpeed);
            _spriteMap.Add("walkShootLeft", new[] {5, 6}, moveSpeed, moveSpeed);
            _spriteMap.Add("walkShootUp", new[] {7, 8}, moveSpeed, moveSpeed);
            _spriteMap.Add("walkShootDown", new[] {9, 10}, moveSpeed, moveSpeed);

            // Death has its own frame sequence and uses 16f where every other animation uses 6f.
            _spriteMap.Add("death", new[] {1, 5, 1, 7, 2, 0, 3, 5, 1, 6, 7}, 16f, 16f);
        }

        /// <summary>
        /// Called once per normal frame. It sets Freeze from _isShooting, reacts to at most one
        /// newly pressed key and at most one released key, and then may add an aimer. The order
        /// matters: Freeze must be set before the animation choice, which reads it.
        /// </summary>
        public void PressKeysForAnimation(Controller cn, string l, string r, string u, string d) {
            if (_isShooting)
                movement.Freeze = true;
            else
                movement.Freeze = false;

            #region Press keys for shooting and animation

            // The pressed branches form one else-if chain, so when several keys go down on the
            // same frame only the first in A, D, W, S order is handled. For example, A and W
            // together give the left animation and IsL. The gun branches come first, so once the
            // gun is collected, presses never use l, r, u or d.
            if (cn.Button("A").Pressed && Global.IsPlayer1GunCollected) {
                // Freeze is true only while an aimer is out, so the still shoot pose is used then
                // and the walking shoot pose otherwise.
                if (movement.Freeze)
                    Shared.ChangeAnimTo("shootLeft", _spriteMap);
                else
                    Shared.ChangeAnimTo("walkShootLeft", _spriteMap);

                _spriteMap.FlippedX = true;

                IsL = true;
                IsR = false;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("D").Pressed && Global.IsPlayer1GunCollected) {
                if (movement.Freeze)
                    Shared.ChangeAnimTo("shootRight", _spriteMap);
                else
                    Shared.ChangeAnimTo("walkShootRight", _spriteMap);

                _spriteMap.FlippedX = false;

                IsL = false;
                IsR = true;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("W").Pressed && Global.IsPlayer1GunCollected) {
                if (movement.Freeze)
                    Shared.ChangeAnimTo("shootUp", _spriteMap);
                else
                    Shared.ChangeAnimTo("walkShootUp", _spriteMap);

                _spriteMap.FlippedX = false;

                IsL = false;
                IsR = false;
                IsU = true;
                IsD = false;
            }
            else if (cn.Button("S").Pressed && Global.IsPlayer1GunCollected) {
                if (movement.Freeze)
                    Shared.ChangeAnimTo("shootDown", _spriteMap);
                else
                    Shared.ChangeAnimTo("walkShootDown", _spriteMap);

                _spriteMap.FlippedX = false;

                IsL = false;
                IsR = false;
                IsU = false;
                IsD = true;
            }
            else if (cn.Button("A").Pressed) {
                Shared.ChangeAnimTo(l, _spriteMap);
                _spriteMap.FlippedX = true;

                IsL = true;
                IsR = false;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("D").Pressed) {
                Shared.ChangeAnimTo(r, _spriteMap);
                _spriteMap.FlippedX = false;

                IsL = false;
                IsR = true;
                IsU = false;
                IsD = false;
            }
            else if (cn.Button("W").Pressed) {
                Shared.ChangeAnimTo(u, _spriteMap);
                _spriteMap.FlippedX = true;

                IsL = false;
                IsR = false;
                IsU = true;
                IsD = false;
            }
            else if (cn.Button("S").Pressed) {
                Shared.ChangeAnimTo(d, _spriteMap);
                _spriteMap.FlippedX = false;

                IsL = false;
                IsR = false;
                IsU = false;
                IsD = true;
            }

            #endregion

            #region Release a key in corners means to stop animation or change sprite

            // Releasing one key while another is still held switches to the held key's animation.
            // For example, holding W and A and then releasing A plays walkShootUp with the gun, or
            // u without it. The direction flags are not changed here, so aiming still uses the
            // last key that was pressed.
            if (cn.Button("A").Released && Global.IsPlayer1GunCollected) {
                if (cn.Button("W").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootUp", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootUp", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("S").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootDown", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootDown", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("D").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootRight", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootRight", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("D").Released && Global.IsPlayer1GunCollected) {
                if (cn.Button("W").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootUp", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootUp", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("S").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootDown", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootDown", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootLeft", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootLeft", _spriteMap);

                    _spriteMap.FlippedX = true;
                }
            }
            else if (cn.Button("W").Released && Global.IsPlayer1GunCollected) {
                if (cn.Button("D").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootRight", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootRight", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootLeft", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootLeft", _spriteMap);

                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("S").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootDown", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootDown", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("S").Released && Global.IsPlayer1GunCollected) {
                if (cn.Button("D").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootRight", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootRight", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootLeft", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootLeft", _spriteMap);

                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("W").Down) {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootUp", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootUp", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("A").Released) {
                if (cn.Button("W").Down) {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("S").Down) {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("D").Down) {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("D").Released) {
                if (cn.Button("W").Down) {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }

                else if (cn.Button("S").Down) {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down) {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
            }
            else if (cn.Button("W").Released) {
                if (cn.Button("D").Down) {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down) {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("S").Down) {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("S").Released) {
                if (cn.Button("D").Down) {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("A").Down) {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("W").Down) {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
            }

            #endregion

            #region Shooting

            // J adds an aimer in the direction whose flag is set. No aimer is added while
            // Player1Aimer.IsActive is true. Because only one flag is true at a time, at most one
            // aimer is added per call.
            if (Global.IsPlayer1GunCollected) {
                if (IsL)
                    if (cn.Button("J").Pressed) {
                        if (!Player1Aimer.IsActive) {
                            Scene.Add<Player1Aimer>(new Player1Aimer("left"));
                            // Movement freezes from the next call on, because Freeze is read from
                            // this flag at the start of PressKeysForAnimation.
                            _isShooting = true;
                        }
                    }

                if (IsR)
                    if (cn.Button("J").Pressed) {
                        if (!Player1Aimer.IsActive) {
                            Scene.Add<Player1Aimer>(new Player1Aimer("right"));
                            _isShooting = true;
                        }
                    }

                if (IsU)
                    if (cn.Button("J").Pressed) {
                        if (!Player1Aimer.IsActive) {
                            Scene.Add<Player1Aimer>(new Player1Aimer("up"));
                            _isShooting = true;
                        }
                    }

                if (IsD)
                    if (cn.Button("J").Pressed) {
                        if (!Player1Aimer.IsActive) {
                            Scene.Add<Player1Aimer>(new Player1Aimer("down"));
                            _isShooting = true;
                        }
                    }
            }

            #endregion
        }

        /// <summary>
        /// Acts only when no axis key was held this frame. It swaps each walking animation for its
        /// still counterpart and leaves the stand, shoot and death animations unchanged.
        /// </summary>
        public void StopWalkingAnimations() {
            if (!_hMove && !_vMove) {
                #region Stopping that somewhat weird animation when diagonal and stops

                switch (_spriteMap.CurrentAnim) {
                    case "walkLeft":
                        _spriteMap.Play("standLeft");
                        _spriteMap.FlippedX = true;

                        break;
                    case "walkRight":
                        _spriteMap.Play("standRight");
                        _spriteMap.FlippedX = false;

                        break;
                    case "walkUp":
                        _spriteMap.Play("standUp");
                        _spriteMap.FlippedX = true;

                        break;
                    case "walkDown":
                        _spriteMap.Play("standDown");
                        _spriteMap.FlippedX = false;

                        break;
                    case "walkShootLeft":
                        _spriteMap.Play("shootLeft");
                        _spriteMap.FlippedX = true;

                        break;
                    case "walkShootRight":
                        _spriteMap.Play("shootRight");
                        _spriteMap.FlippedX = false;

                        break;
                    case "walkShootUp":
                        _spriteMap.Play("shootUp");
                        _spriteMap.FlippedX = false;

                        break;
                    case "walkShootDown":
                        _spriteMap.Play("shootDown");
                        _spriteMap.FlippedX = false;

                        break;
                }

                #endregion
            }
        }

        /// <summary>
        /// The destination comes first and the source second; Update passes the grapple as the
        /// destination and the player as the source, so the angle points from the player toward the
        /// grapple.
        /// </summary>
        public void GetDirection(
            int destX, int destY,
            int sourceX, int sourceY
        ) {
            //get source and destination points from given x & y
            var source = new Point(sourceX, sourceY);
            var dest = new Point(destX, destY);

            //get the angle from source to destination
            angleInRadians = Atan2(
                dest.Y - source.Y,
                dest.X - source.X
            );

            var degrees = MathHelper.ToDegrees(
                ((float) angleInRadians)
            );


            // For example, with the player at (0,0) and the grapple at (0,-10), Atan2(-10, 0) is
            // -π/2, or -90 degrees. That becomes 270 degrees, which is 3π/2 radians. Sine and
            // cosine give the same values, so the direction does not change.
            if (degrees < 0) {
                degrees += 360f;
                angleInRadians = MathHelper.ToRadians(degrees);
            }
        }

        /// <summary>
        /// Turns the angle into a vector of length _grappleDragSpeed. For 3π/2 and a speed of 9,
        /// the result is about (0, -9), pointing toward smaller Y.
        /// </summary>
        private void GetVelocity(double originalAngle) {
            _X = _grappleDragSpeed * (float) Cos(originalAngle);
            _Y = _grappleDragSpeed * (float) Sin(originalAngle);
            velocity = new Vector2(_X, _Y);
        }

        /// <summary>
        /// Static, so code outside this class can start a pull; every exit from a pull in Update
        /// clears it.
        /// </summary>
        public static bool Pulled;
        /// <summary>
        /// While true, the next pulled frame calls GetDirection once, and Update then sets it
        /// false.
        /// </summary>
        public static bool OneTimeGrappleAngle = true;

        public override void Render() {
            base.Render();
        }

        /// <summary>
        /// Removes the player from its scene.
        /// </summary>
        public void Destroy() {
            RemoveSelf();
        }
    }
}
