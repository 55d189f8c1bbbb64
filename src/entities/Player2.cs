/*
 * Drives the second player character, either as a computer-controlled follower or from the second
 * player's controller. When two-player mode is off, Update alternates between ScanAllTargets,
 * which picks the nearest Player and stores an angle, and a pursuit step that walks along that
 * angle until within shooting range, rescanning every ten updates. When two-player mode is on,
 * Update reads buttons through PressKeysForAnimation, picks up the gun, spawns or cancels the
 * aimer, and while Pulled forces the movement axis toward the grapple until they touch. Static
 * flags on this class and on Global carry grapple, aimer and sprite state between this entity and
 * others.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Puppyups.Utilities;
using Otter;
using Puppyups.objects;

namespace Puppyups.entities
{
    internal class Player2 : Entity
    {
        /// <summary>
        /// Replaced as a whole by LoadCorrectSpritemap, so any reference to the old instance goes
        /// stale after a reload.
        /// </summary>
        private Spritemap<String> _spriteMap;
        /// <summary>
        /// Whether a horizontal or vertical direction is held this frame; StopWalkingAnimations
        /// switches to a standing pose only when both are false.
        /// </summary>
        private bool _hMove;
        private bool _vMove;
        private BasicMovement movement;

        // -----------------------------
        private const float player2aiSpeedMax = 2.0f;
        /// <summary>
        /// Pixels moved per AI update along angleInRadians; reset to the maximum on every pursuit
        /// step.
        /// </summary>
        private float player2aiSpeed;

        // --
        private bool one = true;

        /// <summary>
        /// True until a scan finds a Player in range; while true, Update scans instead of moving,
        /// which also keeps the pursuit code from running with a null closestItem.
        /// </summary>
        private bool isSeekingTarget = true;
        /// <summary>
        /// Search radius for the next scan, shrunk to each hit so the scan keeps the nearest one;
        /// the first scan uses 3650, later rescans reset it to 1670.
        /// </summary>
        private float closestDistanceItem = 3650;
        private Entity closestItem = null;
        /// <summary>
        /// Shared by AI pursuit and grapple pull: GetDirection and GetRealDirection write it,
        /// Update's AI step and GetVelocity read it.
        /// </summary>
        private double angleInRadians = 1;
        /// <summary>
        /// Set as a side effect of AmCloseEnoughToAnythingToShootIt, so it reflects the last
        /// distance check.
        /// </summary>
        private bool isHittingTarget = false;

        private const int ScanTimerMax = 10;
        /// <summary>
        /// Counts down once per AI update; at zero Update starts a new scan, giving one rescan per
        /// ten updates.
        /// </summary>
        private int scanAgain = ScanTimerMax;

        /// <summary>
        /// Drawn once per instance between 100 and 150, so each Player2 keeps its own reload
        /// interval.
        /// </summary>
        private int hitTimerMax = Rand.Int(100, 150);
        private int hitTimer;
        // -----------------------

        public static bool canPlayerCollide = true;

        // -----------------------------

        private bool IsL;
        /// <summary>
        /// Together with IsL these record the last direction pressed; after the first press exactly
        /// one is true, which decides the direction of the next aimer.
        /// </summary>
        private bool IsR;
        private bool IsU;
        private bool IsD;
        /// <summary>
        /// While true, PressKeysForAnimation freezes movement so the player stands still while
        /// aiming.
        /// </summary>
        private bool _isShooting;
        private float _X;
        private float _Y;
        /// <summary>
        /// Length of the pull vector built by GetVelocity.
        /// </summary>
        private float _grappleDragSpeed = 9f;
        private Vector2 velocity;

        /// <summary>
        /// Static, so shared by every Player2; Update clears it when the grapple is reached or
        /// cancelled.
        /// </summary>
        public static bool Pulled;
        /// <summary>
        /// Cleared after the first pull frame so the angle to the grapple is fixed for the whole
        /// pull instead of following the player each frame.
        /// </summary>
        public static bool OneTimeGrappleAngle = true;

        /// <summary>
        /// Static, so the first Player2 to update after it is set reloads the spritemap and clears
        /// it for all others.
        /// </summary>
        public static bool isSpritemapChanged = true;

        /// <summary>
        /// Builds the entity at (x, y) with arrow-key movement that is blocked by SOLID colliders.
        /// </summary>
        public Player2(float x, float y) : base()
        {
            this._hMove = true;
            this._vMove = true;
            this.movement = new BasicMovement(400f, 400f, 400f);

            this.player2aiSpeed = player2aiSpeedMax;

            this.X = x;
            this.Y = y;
            // Hitbox is 9 wide and 20 tall, tagged PLAYER2 so other entities can find it; the next
            // lines shift it 16 pixels up from the entity's position.
            this.SetHitbox(9, 20, (int)Global.Type.PLAYER2);
            this.Collider.X = 0;
            this.Collider.Y = -16;
            var axis = Axis.CreateArrowKeys();
            this.movement.Axis = axis;
            // Movement uses the same collider as the entity, so wall checks use this shifted box.
            movement.Collider = Collider;
            movement.AddCollision((int) Global.Type.SOLID);
            this.AddComponents(axis, movement);
            this.LoadCorrectSpritemap();
            this._spriteMap.CenterOrigin();

            // Replaces the speed passed to the BasicMovement constructor with the shared game
            // setting.
            this.movement.Speed = Global.Player2Speed;
        }

        public override void Update()
        {
            // Runs the components first, so the axis and movement have already applied this
            // frame's input before the logic below changes them.
            base.Update();

            if (isSpritemapChanged)
            {
                LoadCorrectSpritemap();
            }

            // Published every frame so other code can read this player's position without a
            // reference to the entity.
            Global.Player2X = X;
            Global.Player2Y = Y;

            var c = Global.Player2Session.Controller;

            // Without a second human player the character is run by the AI branch; otherwise input
            // drives it.
            if (!Global.IsTwoPlayerActive)
            {
                // While the death animation plays, the AI neither moves nor rescans.
                if (_spriteMap.CurrentAnim == "death")
                {
                }
                else
                {
                    if (isSeekingTarget)
                    {
                        ScanAllTargets();
                    }
                    else
                    {
                        // Outside the 20-pixel range the AI steps toward the target; GetDirection
                        // measured the angle from target to self, so subtracting cos and sin moves
                        // closer. Example: target (0,0), self (10,0) gives angle 0, and X goes 10
                        // to 8.
                        if (!AmCloseEnoughToAnythingToShootIt())
                        {
                            player2aiSpeed = player2aiSpeedMax;

                            X -= player2aiSpeed * (float) Math.Cos(angleInRadians);
                            Y -= player2aiSpeed * (float) Math.Sin(angleInRadians);

                            // Facing follows Global.PlayerX rather than closestItem, so the sprite
                            // faces the main player even if the chosen target is another Player.
                            if (X >= Global.PlayerX)
                            {
                                ChangeAnimTo("walkLeft");
                                _spriteMap.FlippedX = true;
                            }
                            else
                            {
                                ChangeAnimTo("walkRight");
                                _spriteMap.FlippedX = false;
                            }

                            // Marks that the next arrival in range must restart the hit timer.
                            one = true;
                        }
                        else
                        {
                            if (isHittingTarget)
                            {
                                // The timer restarts on the first frame in range after walking, or
                                // once it has run out.
                                if (one || hitTimer <= 0)
                                {
                                    hitTimer = hitTimerMax;
                                    one = false;
                                }

                                // With the gun the AI only shows a shooting pose facing the main
                                // player; the timer counts down only in the unarmed branch.
                                if (Global.IsPlayer2GunCollected)
                                {
                                    ChangeAnimTo(X >= Global.PlayerX ? "shootLeft" : "shootRight");
                                    _spriteMap.FlippedX = X >= Global.PlayerX;
                                }
                                else
                                {
                                    if (X < Global.PlayerX)
                                    {
                                        ChangeAnimTo("standRight");
                                        _spriteMap.FlippedX = false;
                                    }
                                    else
                                    {
                                        ChangeAnimTo("standLeft");
                                        _spriteMap.FlippedX = true;
                                    }

                                    hitTimer--;
                                }
                            }
                        }
                    }

                    // The reset only re-enables seeking; the scan itself runs on the next update,
                    // and nulling closestItem forces a fresh nearest choice.
                    if (scanAgain <= 0)
                    {
                        isSeekingTarget = true;

                        closestItem = null;
                        closestDistanceItem = 1670;
                        scanAgain = ScanTimerMax;
                    }

                    // Decrements after the check, so from 10 the reset fires on the eleventh
                    // update and then every tenth update after that.
                    if (scanAgain > 0)
                        scanAgain--;
                }
            }
            else
            {
                // During a grapple pull the character is dragged toward the grapple at a quarter
                // of normal speed scale instead of following keys.
                if (Pulled)
                {
                    movement.Freeze = false;
                    movement.SpeedScale = 25;

                    if (OneTimeGrappleAngle)
                    {
                        OneTimeGrappleAngle = false;
                        // Source is the player and destination the grapple, so the angle points
                        // from the player toward the grapple.
                        GetRealDirection((int) Global.Grapple2X, (int) Global.Grapple2Y, (int) X, (int) Y);
                    }

                    // Forcing the axis each frame overrides arrow-key input, so the movement
                    // component carries the player along the fixed angle.
                    GetVelocity(angleInRadians);
                    movement.Axis.ForceState(velocity);

                    // Touching the grapple ends the pull: the grapple is removed, aiming ends, and
                    // keys control the axis again.
                    var grappleCollision = Collider.Collide(X, Y, Global.Type.GRAPPLE2);

                    if (grappleCollision != null)
                    {
                        var grapple = (Grapple2) grappleCollision.Entity;
                        grapple.Destroy();

                        Pulled = false;

                        _isShooting = false;
                        Player2Aimer.IsActive = false;
                        movement.Axis.ReleaseState();
                    }

                    // Pressing the fire button mid-pull cancels it, removing every Grapple2 in the
                    // scene, not only the touched one.
                    if (c.Button("NumZero").Pressed)
                    {
                        var grapple = GetEntities<Grapple2>();

                        foreach (Grapple2 g in grapple)
                        {
                            g.Destroy();
                        }
                        Pulled = false;

                        _isShooting = false;
                        Player2Aimer.IsActive = false;
                        movement.Axis.ReleaseState();
                    }
                }
                else
                {
                    // Checked before PressKeysForAnimation, so a fire press while the aimer is up
                    // cancels aiming instead of reaching the code that spawns a new aimer.
                    if (c.Button("NumZero").Pressed && Player2Aimer.IsActive)
                    {
                        var grapple = GetEntities<Grapple2>();

                        foreach (Grapple2 g in grapple)
                        {
                            g.Destroy();
                        }
                        Pulled = false;

                        _isShooting = false;
                        Player2Aimer.IsActive = false;
                        movement.Axis.ReleaseState();
                    }
                    else
                    {
                        // Restores full speed scale after a pull left it at 25.
                        movement.SpeedScale = 100;
                        // default press keys
                        PressKeysForAnimation(c, "walkLeft", "walkRight", "walkUp", "walkDown");

                        // standard movement
                        _hMove = c.Button("Left").Down || c.Button("Right").Down;
                        _vMove = c.Button("Up").Down || c.Button("Down").Down;
                        // Must follow the _hMove and _vMove update so the standing pose is chosen
                        // from this frame's held keys.
                        StopWalkingAnimations();

                        // The gun flag is set after PressKeysForAnimation has run, so armed
                        // animations and aiming begin on the next frame.
                        var collectCollider = Collider.Collide(X, Y, (int) Global.Type.LABGUN2);
                        if (collectCollider != null)
                        {
                            Global.GAME.Coroutine.Start(GotGun());

                            var gun = (LabGun2) collectCollider.Entity;
                            Global.IsPlayer2GunCollected = true;
                            gun.Destroy();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Plays one sound, waits 170 frames on the shared coroutine runner, then plays a second;
        /// it is static, so it runs even if this entity is removed.
        /// </summary>
        public static IEnumerator GotGun()
        {
            SoundManager.PlayRequestedSound("_aaaa2");
            yield return Coroutine.Instance.WaitForFrames(170);
            SoundManager.PlayRequestedSound("_girlohok");
        }

        /// <summary>
        /// Keeps the nearest Player within closestDistanceItem; with &lt;= a tie goes to the later
        /// entity in the list. If none is in range closestItem stays null and seeking continues, so
        /// the scan repeats every update.
        /// </summary>
        private void ScanAllTargets()
        {
            var players = GetEntities<Player>();

            foreach (var player in players)
            {
                var dist = Util.Distance(this, player);

                if (dist <= closestDistanceItem)
                {
                    closestDistanceItem = dist;
                    closestItem = player;
                }
            }

            if (closestItem != null)
            {
                isSeekingTarget = false;
                GetDirection();
            }
        }

        /// <summary>
        /// Measures the angle from the target to this entity, the reverse of the travel direction,
        /// which is why Update subtracts the step. Example: self (0,-10), target (0,0) gives -90
        /// degrees, stored as 270.
        /// </summary>
        public void GetDirection()
        {
            var p1 = new Point((int) closestItem.X, (int) closestItem.Y);
            var p2 = new Point((int) X, (int) Y);

            angleInRadians = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);

            // convert to Degree
            float degrees = MathHelper.ToDegrees((float) angleInRadians);

            // Negative angles are shifted into 0 to 360 degrees; cos and sin are unchanged by the
            // shift, so only the stored range changes, not the movement.
            if (degrees < 0)
            {
                degrees += 360;
                angleInRadians = MathHelper.ToRadians(degrees);
            }
        }

        /// <summary>
        /// Same normalisation as GetDirection but measured from source toward destination, so the
        /// result points at the destination.
        /// </summary>
        public void GetRealDirection(int destX, int destY, int sourceX, int sourceY)
        {
            Point p1 = new Point(sourceX, sourceY);
            Point p2 = new Point(destX, destY);
            angleInRadians = Math.Atan2(p2.Y - p1.Y, p2.X - p1.X);

            // convert to Degree
            float degrees = MathHelper.ToDegrees((float) angleInRadians);

            if (degrees < 0)
            {
                degrees += 360;
                angleInRadians = MathHelper.ToRadians(degrees);
            }
        }

        /// <summary>
        /// Builds the pull vector of length 9 along the angle; for example angle 0 gives (9, 0) and
        /// 90 degrees gives about (0, 9).
        /// </summary>
        private void GetVelocity(double originalAngle)
        {
            _X = _grappleDragSpeed * (float) Math.Cos(originalAngle);
            _Y = _grappleDragSpeed * (float) Math.Sin(originalAngle);

            velocity = new Vector2(_X, _Y);
        }

        /// <summary>
        /// Converts degrees to radians.
        /// </summary>
        public double GetAngle(float angle)
        {
            return MathHelper.ToRadians(angle);
        }

        /// <summary>
        /// Tests for overlap with a SMOGMONSTER collider at the current position only.
        /// </summary>
        public bool AmICollidingWithMyEnemies()
        {
            var enemy = Collider.Collide(X, Y, (int) Global.Type.SMOGMONSTER);

            if (enemy != null)
                return true;

            return false;
        }

        /// <summary>
        /// Probes four points s pixels away in each axis direction and reports true if any touches
        /// a SOLID; with s of 0 all four probes test the current position.
        /// </summary>
        public bool AmICollidingWithWalls(float s)
        {
            var up = Collider.Collide(X, Y - s, (int) Global.Type.SOLID);
            var down = Collider.Collide(X, Y + s, (int) Global.Type.SOLID);
            var left = Collider.Collide(X - s, Y, (int) Global.Type.SOLID);
            var right = Collider.Collide(X + s, Y, (int) Global.Type.SOLID);

            if (up == null && right == null && down == null && left == null)
                return false;

            return true;
        }

        /// <summary>
        /// Requires closestItem to be set, which Update ensures by calling this only after a
        /// successful scan; the 20-pixel range also sets isHittingTarget.
        /// </summary>
        public bool AmCloseEnoughToAnythingToShootIt()
        {
            var dist = Util.Distance(this, closestItem);

            if (dist <= 20f)
            {
                isHittingTarget = true;
                return true;
            }

            isHittingTarget = false;
            return false;
        }

        /// <summary>
        /// Plays only on a change of animation, so calling this every frame does not replay the
        /// current animation from its start.
        /// </summary>
        public void ChangeAnimTo(string desiredAnimation)
        {
            if (_spriteMap.CurrentAnim != desiredAnimation)
                _spriteMap.Play(desiredAnimation, true);
        }

        /// <summary>
        /// When no direction is held, swaps each walking animation for its still pose; any other
        /// current animation is left alone, so this is safe to call every frame.
        /// </summary>
        public void StopWalkingAnimations()
        {
            if (!_hMove && !_vMove)
            {
                switch (_spriteMap.CurrentAnim)
                {
                    case "walkLeft":
                        _spriteMap.Play("standLeft");
                        break;
                    case "walkRight":
                        _spriteMap.Play("standRight");
                        break;
                    case "walkUp":
                        _spriteMap.Play("standUp");
                        break;
                    case "walkDown":
                        _spriteMap.Play("standDown");
                        break;
                    case "walkShootLeft":
                        _spriteMap.Play("shootLeft");
                        break;
                    case "walkShootRight":
                        _spriteMap.Play("shootRight");
                        break;
                    case "walkShootUp":
                        _spriteMap.Play("shootUp");
                        break;
                    case "walkShootDown":
                        _spriteMap.Play("shootDown");
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the static flag first, then rebuilds the spritemap from the 50 by 50 sheet,
        /// starts it facing down and makes it the entity's graphic.
        /// </summary>
        public void LoadCorrectSpritemap()
        {
            isSpritemapChanged = false;

            if (_spriteMap != null)
                _spriteMap.Clear();
            _spriteMap = null;

            _spriteMap = new Spritemap<String>("assets/gfx/entities/player2.png", 50, 50);

            AddNewSprites();

            _spriteMap.Update();
            _spriteMap.CenterOrigin();
            _spriteMap.Play("standDown");
            Graphic = _spriteMap;
        }

        /// <summary>
        /// Left and right variants share frames and differ only by FlippedX, which the callers set.
        /// The death animation cycles mixed frames with timing 16 instead of 6.
        /// </summary>
        public void AddNewSprites()
        {
            float anim = 6;
            float walk = 6;

            _spriteMap.Add("standRight", new int[] {0}, anim, anim);
            _spriteMap.Add("standLeft", new int[] {0}, anim, anim);
            _spriteMap.Add("standUp", new int[] {0}, anim, anim);
            _spriteMap.Add("standDown", new int[] {0}, anim, anim);

            _spriteMap.Add("walkRight", new int[] {1, 2, 3, 4}, anim, anim);
            _spriteMap.Add("walkLeft", new int[] {1, 2, 3, 4}, anim, anim);
            _spriteMap.Add("walkUp", new int[] {1, 2, 3, 4}, walk, walk);
            _spriteMap.Add("walkDown", new int[] {1, 2, 3, 4}, walk, walk);

            _spriteMap.Add("shootRight", new int[] {5}, anim, anim);
            _spriteMap.Add("shootLeft", new int[] {5}, anim, anim);
            _spriteMap.Add("shootUp", new int[] {7}, anim, anim);
            _spriteMap.Add("shootDown", new int[] {9}, anim, anim);

            _spriteMap.Add("walkShootRight", new int[] {5, 6}, anim, anim);
            _spriteMap.Add("walkShootLeft", new int[] {5, 6}, anim, anim);
            _spriteMap.Add("walkShootUp", new int[] {7, 8}, anim, anim);
            _spriteMap.Add("walkShootDown", new int[] {9, 10}, anim, anim);

            _spriteMap.Add("death", new int[] {1, 5, 1, 7, 2, 0, 3, 5, 1, 6, 7}, 16f, 16f);
        }

        /// <summary>
        /// Maps this frame's button presses and releases to animations and facing, and spawns the
        /// aimer. Movement is frozen while aiming, choosing between still shooting and walking
        /// shooting poses.
        /// </summary>
        public void PressKeysForAnimation(Controller cn, String l, String r, String u, String d)
        {
            if (_isShooting)
                movement.Freeze = true;
            else
                movement.Freeze = false;

            // left
            if (cn.Button("Left").Pressed && Global.IsPlayer2GunCollected)
            {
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

            // right
            else if (cn.Button("Right").Pressed && Global.IsPlayer2GunCollected)
            {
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

            // up
            else if (cn.Button("Up").Pressed && Global.IsPlayer2GunCollected)
            {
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

            // down
            else if (cn.Button("Down").Pressed && Global.IsPlayer2GunCollected)
            {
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

            // left
            else if (cn.Button("Left").Pressed)
            {
                Shared.ChangeAnimTo(l, _spriteMap);

                _spriteMap.FlippedX = true;
                IsL = true;
                IsR = false;
                IsU = false;
                IsD = false;
            }

            // right
            else if (cn.Button("Right").Pressed)
            {
                Shared.ChangeAnimTo(r, _spriteMap);

                _spriteMap.FlippedX = false;
                IsL = false;
                IsR = true;
                IsU = false;
                IsD = false;
            }

            // up
            else if (cn.Button("Up").Pressed)
            {
                Shared.ChangeAnimTo(u, _spriteMap);

                _spriteMap.FlippedX = true;
                IsL = false;
                IsR = false;
                IsU = true;
                IsD = false;
            }

            // down
            else if (cn.Button("Down").Pressed)
            {
                Shared.ChangeAnimTo(d, _spriteMap);

                _spriteMap.FlippedX = false;
                IsL = false;
                IsR = false;
                IsU = false;
                IsD = true;
            }

            // shooting combinations with pressed down keys
            if (cn.Button("Left").Released && Global.IsPlayer2GunCollected)
            {
                if (cn.Button("Up").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootUp", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootUp", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Down").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootDown", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootDown", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Right").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootRight", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootRight", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("Right").Released && Global.IsPlayer2GunCollected)
            {
                if (cn.Button("Up").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootUp", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootUp", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Down").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootDown", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootDown", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Left").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootLeft", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootLeft", _spriteMap);

                    _spriteMap.FlippedX = true;
                }
            }
            else if (cn.Button("Up").Released && Global.IsPlayer2GunCollected)
            {
                if (cn.Button("Right").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootRight", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootRight", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Left").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootLeft", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootLeft", _spriteMap);

                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("Down").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootDown", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootDown", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
            }
            else if (cn.Button("Down").Released && Global.IsPlayer2GunCollected)
            {
                if (cn.Button("Right").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootRight", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootRight", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Left").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootLeft", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootLeft", _spriteMap);

                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("Up").Down)
                {
                    if (movement.Freeze)
                        Shared.ChangeAnimTo("shootUp", _spriteMap);
                    else
                        Shared.ChangeAnimTo("walkShootUp", _spriteMap);

                    _spriteMap.FlippedX = false;
                }
            }

            // releasing cases
            else if (cn.Button("Left").Released)
            {
                if (cn.Button("Up").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
            }

            // right released
            else if (cn.Button("Right").Released)
            {
                if (cn.Button("Up").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
            }

            // up released
            else if (cn.Button("Up").Released)
            {
                if (cn.Button("Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("Down").Down)
                {
                    Shared.ChangeAnimTo(d, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
            }

            // down released
            else if (cn.Button("Down").Released)
            {
                if (cn.Button("Right").Down)
                {
                    Shared.ChangeAnimTo(r, _spriteMap);
                    _spriteMap.FlippedX = false;
                }
                else if (cn.Button("Left").Down)
                {
                    Shared.ChangeAnimTo(l, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
                else if (cn.Button("Up").Down)
                {
                    Shared.ChangeAnimTo(u, _spriteMap);
                    _spriteMap.FlippedX = true;
                }
            }

            // create player aimer
            if (Global.IsPlayer2GunCollected)
            {
                // Only the flag of the last pressed direction is true, so at most one aimer is
                // added per call and none before the first direction press.
                if (IsL && cn.Button("NumZero").Pressed && !Player2Aimer.IsActive)
                {
                    Scene.Add(new Player2Aimer("left"));
                    _isShooting = true;
                }

                if (IsR && cn.Button("NumZero").Pressed && !Player2Aimer.IsActive)
                {
                    Scene.Add(new Player2Aimer("right"));
                    _isShooting = true;
                }

                if (IsU && cn.Button("NumZero").Pressed && !Player2Aimer.IsActive)
                {
                    Scene.Add(new Player2Aimer("up"));
                    _isShooting = true;
                }

                if (IsD && cn.Button("NumZero").Pressed && !Player2Aimer.IsActive)
                {
                    Scene.Add(new Player2Aimer("down"));
                    _isShooting = true;
                }
            }
        }

        /// <summary>
        /// Adds nothing to the base rendering.
        /// </summary>
        public override void Render()
        {
            base.Render();
        }

        /// <summary>
        /// Removes the entity from its scene.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }
    }
}
