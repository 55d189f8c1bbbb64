/*
 * Drives one dog that wanders in random bursts and runs away from any player closer than 200
 * units. While Pulled it rides along with a grapple, and a player touching it then collects it for
 * points. Update works as a small state machine: a first-frame spawn check, the pulled branch, an
 * early spread-out phase while overlapping other dogs, then alternating walk and stand timers.
 * ScanAllTargets sets the walk direction and positions wrap at the map edges. Destroy swaps in the
 * win screen when it removes the last dog in the scene.
 */
using Otter;
using Puppyups.entities;
using Puppyups.scenes;
using Puppyups.Scenes;
using Puppyups.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using TiledSharp;

namespace Puppyups.objects
{
    partial class Dog : Entity
    {
        private Spritemap<string> _spriteMap;

        BasicMovement movement;

        /// <summary>
        /// Raised when a new walk should be planned. The next Update picks duration, speed and
        /// direction, then clears it.
        /// </summary>
        bool isTimeToMove;

        bool stand;

        /// <summary>
        /// Move value for the current walk. Move.nothing (0) means flee along angleInRadians.
        /// </summary>
        int rand;

        int walkTimer;

        int standTimer;

        bool _amIMovingLeft;

        bool _amIMovingRight;

        Button button;

        float _forcedSpeed;

        /// <summary>
        /// Search radius for ScanAllTargets. It shrinks to the nearest distance found and is reset
        /// to 200 after every stand.
        /// </summary>
        float closestDistanceItem;

        Entity closestItem;

        double angleInRadians;

        double reverseAngleInRadians;

        float angleInDegrees;

        /// <summary>
        /// True during the initial spread-out phase. It is cleared the first frame the dog is not
        /// overlapping another dog, and never set again.
        /// </summary>
        bool first;

        /// <summary>
        /// Limits the solid-overlap spawn check to the first Update.
        /// </summary>
        bool _first;

        Vector2 velocity;

        float _X;

        float _Y;

        public Grapple friendlyGrapple;

        public Grapple2 friendlyGrapple2;

        /// <summary>
        /// Lets the yawn sound play once per walk; it is reset when a stand ends.
        /// </summary>
        bool one;

        /// <summary>
        /// Set once InHall is among the game's scenes and never cleared. While set, walking is
        /// frozen.
        /// </summary>
        bool isInHall;

        /// <summary>
        /// Not set anywhere in this class. While true, the dog follows friendlyGrapple or
        /// friendlyGrapple2 and can be collected.
        /// </summary>
        public bool Pulled;

        /// <summary>
        /// Limits the stun sound to one play per pull.
        /// </summary>
        bool oneSound;

        public Dog(float x, float y)
        {
            X = x;
            Y = y;

            // A 20x20 box shifted by half its size, centered on X,Y to match the centered sprite
            // origin.
            SetHitbox(20, 20, (int)Global.Type.DOG);
            Collider.X = -10f;
            Collider.Y = -10f;

            _spriteMap = new Spritemap<string>(Assets.DOG, 32, 32);
            _spriteMap.Add("standRight", new[] { 0 }, 6f, 6f);
            _spriteMap.Add("standLeft", new[] { 0 }, 6f, 6f);
            _spriteMap.Add("walkRight", new[] { 1, 2, 3, 4 }, 6f, 6f);
            _spriteMap.Add("walkLeft", new[] { 1, 2, 3, 4 }, 6f, 6f);
            _spriteMap.Add("stunned", new[] { 5, 6 }, 6f, 6f);
            _spriteMap.Play("standRight");
            _spriteMap.CenterOrigin();
            Graphic = _spriteMap;

            Axis axis = new Axis();
            movement = new BasicMovement(100, 100, 10);
            movement.Axis = axis;
            movement.Collider = Collider;
            movement.AddCollision((int)Global.Type.SOLID);
            // Dogs block each other. The spread-out logic in Update removes this entry and later
            // re-adds it.
            movement.AddCollision((int)Global.Type.DOG);
            AddComponents(axis, movement);

            first = true;
            _first = true;
            isTimeToMove = true;
            closestDistanceItem = 200;
            one = true;
            oneSound = true;
        }

        public override void Update()
        {
            base.Update();

            

            // Scans every running scene for the InHall instance, so the flag is raised even when
            // the hall is not the top scene.
            foreach (var active in Global.GAME.Scenes)
            {
                if (active == Global.GAME.GetScene<InHall>())
                {
                    isInHall = true;
                }
            }
            // A dog placed inside a solid is destroyed and replaced by a new dog at a random spot.
            // The new dog runs this same check on its first Update, so placement repeats until a
            // dog lands clear.
            if (_first)
            {
                _first = false;

                Collider collider = Collider.Collide(X, Y, (int)Global.Type.SOLID);
                if (collider != null)
                {
                    Destroy();
                    Scene.Add(new Dog(Rand.Float(64, 656), Rand.Float(64, 416)));
                }
            }

            if (Pulled)
            {

                movement.SpeedScale = 50;

                movement.Freeze = false;

                if (friendlyGrapple != null)
                {
                    // While pulled, the dog is pinned 1 unit left of and 20 units above the
                    // grapple instead of moving on its own.
                    X = friendlyGrapple.X - 1;
                    Y = friendlyGrapple.Y - 20;
                }

                else if (friendlyGrapple2 != null)
                {
                    X = friendlyGrapple2.X - 1;
                    Y = friendlyGrapple2.Y - 20;
                }

                Shared.ChangeAnimTo("stunned", _spriteMap);

                if (oneSound)
                {
                    oneSound = false;

                    // Picks one of three stun sounds, once per pull.
                    int stunSnd = Rand.Int(1, 4);

                    if (stunSnd == 1)
                        SoundManager.PlayRequestedSound("_dogstun", 1);
                    else if (stunSnd == 2)
                        SoundManager.PlayRequestedSound("_dogstun1", 1);
                    else if (stunSnd == 3)
                        SoundManager.PlayRequestedSound("_dogstun2", 1);
                }

                // Only a pulled dog can be collected. Player one is checked first and player two
                // only when player one is not touching, so a dog counts once.
                Collider ply1 = Collider.Collide(X, Y, (int)Global.Type.PLAYER);

                if (ply1 != null)
                {
                    SoundManager.PlayRequestedSound("_pickup", 1);

                    Global.Player1DogsCollected++;

                    Global.score += 100;

                    Destroy();
                }

                Collider ply2 = Collider.Collide(X, Y, (int)Global.Type.PLAYER2);

                if (ply2 != null && ply1 == null)
                {
                    SoundManager.PlayRequestedSound("_pickup", 1);

                    Global.score += 100;

                    Global.Player2DogsCollected++;

                    Destroy();
                }

                // Returning here skips wandering and edge wrapping for as long as the dog is
                // pulled.
                return;
            }

            else
            {
                // Dogs that start out overlapping drop dog-to-dog blocking and drift at speed 1 in
                // a random direction until they are apart. The direction is re-rolled whenever
                // Timer is a multiple of 34. The return skips the walk logic and wrapping in the
                // meantime.
                if (AmICollidingWithMyFriends(Collider) && first)
                {

                    movement.RemoveCollision((int)Global.Type.DOG);

                    if (Timer % 34 == 0)
                        angleInRadians = GetAngle(Rand.Float(0, 359));

                    // dogSpeed is shared by every dog and monster, so it is set right before each
                    // GetVelocity call that reads it.
                    Global.dogSpeed = 1;

                    GetVelocity(angleInRadians);

                    movement.Axis.ForceState(velocity);

                    return;
                }

                else
                {

                    // Restores normal movement: full speed scale and dog blocking again. The
                    // Contains guard keeps the entry from being added twice.
                    movement.SpeedScale = 100;
                    if (!movement.CollisionsSolid.Contains((int)Global.Type.DOG))
                        movement.AddCollision((int)Global.Type.DOG);
                    first = false;

                    if (isTimeToMove)
                    {
                        isTimeToMove = false;

                        // A walk lasts from 100 to about 150 frames at a small random axis speed.
                        // ScanAllTargets sets rand and, when fleeing, angleInRadians.
                        walkTimer = Rand.Int(100, 150);

                        _forcedSpeed = Rand.Float(0.005f, 0.03f);

                        rand = ScanAllTargets();
                    }

                    if (walkTimer > 0)
                    {
                        walkTimer--;
                        // In the hall the walk timer and animation still run, but the dog does not
                        // move.
                        if (isInHall)
                            movement.Freeze = true;
                        else
                            movement.Freeze = false;

                        // A dog that bumps into another mid-walk gets the same random-direction
                        // separation, at the slower speed 0.2.
                        if (AmICollidingWithMyFriends(Collider))
                        {

                            movement.RemoveCollision((int)Global.Type.DOG);

                            if (Timer % 34 == 0)
                                angleInRadians = GetAngle(Rand.Float(0, 359));

                            Global.dogSpeed = 0.2f;

                            GetVelocity(angleInRadians);

                            movement.Axis.ForceState(velocity);
                        }

                        else
                        {

                            // Fixed directions push the axis by _forcedSpeed and set the facing
                            // flags. Y grows downward, so up is negative; up faces right and down
                            // faces left.
                            switch (rand)
                            {
                                case (int)Move.up:
                                    movement.Axis.ForceState(0, -_forcedSpeed);
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                    break;

                                case (int)Move.upRight:
                                    movement.Axis.ForceState(_forcedSpeed, -_forcedSpeed);
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                    break;

                                case (int)Move.right:
                                    movement.Axis.ForceState(_forcedSpeed, 0);
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                    break;

                                case (int)Move.downRight:
                                    movement.Axis.ForceState(_forcedSpeed, _forcedSpeed);
                                    _amIMovingRight = true;
                                    _amIMovingLeft = false;
                                    break;

                                case (int)Move.down:
                                    movement.Axis.ForceState(0, _forcedSpeed);
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                    break;

                                case (int)Move.downLeft:
                                    movement.Axis.ForceState(-_forcedSpeed, _forcedSpeed);
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                    break;

                                case (int)Move.left:
                                    movement.Axis.ForceState(-_forcedSpeed, 0);
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                    break;

                                case (int)Move.upLeft:
                                    movement.Axis.ForceState(-_forcedSpeed, -_forcedSpeed);
                                    _amIMovingRight = false;
                                    _amIMovingLeft = true;
                                    break;

                                // Yawn forces no movement and plays the breathing sound at most
                                // once per walk.
                                case (int)Move.yawn:
                                    if (one)
                                    {
                                        one = false;

                                        SoundManager.PlayRequestedSound
                                        (
                                            "_breathing1",
                                            0.2f
                                        );
                                    }

                                    break;

                                // Reached by Move.nothing and by any value without a case. The dog
                                // moves along angleInRadians at speed 0.1 and faces right for
                                // (0,90] or (270,360], otherwise left. Example: a player directly
                                // to its right gives 180 degrees, so the dog runs and faces left.
                                default:
                                    Global.dogSpeed = 0.1f;
                                    GetVelocity(angleInRadians);
                                    movement.Axis.ForceState(velocity);
                                    if ((angleInDegrees > 0 && angleInDegrees <= 90) || (angleInDegrees > 270 && angleInDegrees <= 360))
                                    {
                                        _amIMovingRight = true;
                                        _amIMovingLeft = false;
                                    }
                                    else
                                    {
                                        _amIMovingRight = false;
                                        _amIMovingLeft = true;
                                    }
                                    break;
                            }
                        }
                    }

                    // When the walk runs out, the dog stops and freezes. A stand of 60 to 160
                    // frames is drawn only when a player was targeted. Otherwise standTimer is
                    // still 0 from the last stand, so the stand ends in this same Update and a new
                    // walk starts next frame.
                    if (!stand && walkTimer <= 0)
                    {
                        stand = true;
                        movement.Axis.ReleaseState();
                        movement.Freeze = true;
                        _spriteMap.FlippedX = true;

                        if (closestItem != null)
                            standTimer = Rand.Int(60, 161);
                    }

                    // The idle frame faces the way the dog last walked.
                    if (stand && standTimer > 0)
                    {
                        if (_amIMovingRight == true)
                        {
                            Shared.ChangeAnimTo("standRight", _spriteMap);
                            _spriteMap.FlippedX = false;
                        }

                        else
                        {
                            Shared.ChangeAnimTo("standLeft", _spriteMap);
                            _spriteMap.FlippedX = true;
                        }

                        standTimer--;
                    }

                    // Ends the stand: yip, forget the target, restore the 200 radius, allow the
                    // yawn sound again and request a new walk.
                    if (stand && standTimer <= 0)
                    {

                        SoundManager.PlayRequestedSound(RandomYip(), 0.08f);

                        stand = false;

                        closestItem = null;

                        closestDistanceItem = 200;

                        one = true;

                        isTimeToMove = true;
                    }

                    if (_amIMovingLeft == true && !stand)

                    {
                        Shared.ChangeAnimTo("walkLeft", _spriteMap);
                        _spriteMap.FlippedX = true;
                    }

                    if (_amIMovingRight == true && !stand)
                    {
                        Shared.ChangeAnimTo("walkRight", _spriteMap);
                        _spriteMap.FlippedX = false;
                    }
                }
                // Going 24 units past the left or top edge moves the dog to MW - 9 or MH - 9.
                // Going past MW - 9 or MH - 9 moves it to -24.
                int Padding = 24;

                if (X < -Padding)
                    X = Global.MW - 9;
                else if (X > Global.MW - 9)
                    X = -Padding;
                if (Y < -Padding)
                    Y = Global.MH - 9;
                else if (Y > Global.MH - 9)
                    Y = -Padding;
            }
        }

        public bool AmICollidingWithMyFriends(Collider c)
        {
            Collider collider = c.Collide(X, Y, (int)Global.Type.DOG);

            if (collider != null)
                return true;
            return false;
        }
        /// <summary>
        /// Turns a heading in radians into a velocity of length Global.dogSpeed, stored in velocity
        /// for the caller's ForceState.
        /// </summary>
        private void GetVelocity(double originalAngle)
        {
            _X = Global.dogSpeed * (float)Math.Cos(originalAngle);
            _Y = Global.dogSpeed * (float)Math.Sin(originalAngle);

            velocity = new Vector2(_X, _Y);
        }

        /// <summary>
        /// Finds the nearest Player or Player2 within closestDistanceItem, shrinking that radius as
        /// closer ones appear. Because the test is &lt;=, a later entity at equal distance wins.
        /// Returns the flee code when a target exists, otherwise a random move.
        /// </summary>
        public int ScanAllTargets()
        {
            List<Player> list = GetEntities<Player>();

            foreach (Player player in list)
            {
                float distance = Util.Distance(this, player);

                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;

                    closestItem = player;
                }
            }

            List<Player2> list1 = GetEntities<Player2>();

            foreach (Player2 player in list1)
            {
                float distance = Util.Distance(this, player);

                if (distance <= closestDistanceItem)
                {
                    closestDistanceItem = distance;

                    closestItem = player;
                }
            }

            if (closestItem != null)
                return GetClosestDirection();

            else
                return GetRandomNumber();
        }

        /// <summary>
        /// Atan2 takes source minus destination, so the heading points from the player toward the
        /// dog, away from the player.
        /// </summary>
        public int GetClosestDirection()
        {
            if (closestItem != null)
            {
                Point destination =
                new Point
                ((int)closestItem.X, (int)closestItem.Y);
                Point source = new Point((int)X, (int)Y);

                //Calculate the angle of our walk 
                angleInRadians = Math.Atan2(source.Y - destination.Y, source.X - destination.X);

                angleInDegrees = MathHelper.ToDegrees((float)angleInRadians);

                // Negative angles are shifted by 360 so angleInDegrees lands in [0, 360). Example:
                // with the dog at (100,100) and a player at (100,90) above it, atan2(10, 0) gives
                // 90 degrees, straight down on screen.
                if (angleInDegrees < 0)
                {
                    angleInDegrees += 360;

                    angleInRadians = MathHelper.ToRadians(angleInDegrees);
                }

                return (int)Move.nothing;
            }
            else
                return GetRandomNumber();
        }

        /// <summary>
        /// Heading from source toward destination, normalised the same way. Only angleInRadians is
        /// written, because the local angleInDegrees hides the field.
        /// </summary>
        public void GetDirection(int destX, int destY, int sourceX, int sourceY)
        {
            Point source = new Point(sourceX, sourceY);
            Point destination = new Point(destX, destY);

            //Calculate the angle of our walk 
            angleInRadians = Math.Atan2(destination.Y - source.Y, destination.X - source.X);

            float angleInDegrees = MathHelper.ToDegrees((float)angleInRadians);

            if (angleInDegrees < 0)
            {
                angleInDegrees += 360;

                angleInRadians = MathHelper.ToRadians(angleInDegrees);
            }
        }

        /// <summary>
        /// Sets a random heading for the flee case and returns a random move code from 1 upward,
        /// which the Update switch maps onto the directions and yawn.
        /// </summary>
        public int GetRandomNumber()
        {
            angleInRadians = MathHelper.ToRadians(Rand.Angle);

            return Rand.Int(1, 10);
        }

        /// <summary>
        /// Picks one of seven yip sound names; any other value falls back to the first.
        /// </summary>
        private string RandomYip()
        {
            int value = Rand.Int(1, 8);

            switch (value)
            {
                case 1:
                    return "_yipOne1";

                case 2:
                    return "_yipTwo1";

                case 3:
                    return "_yipThree1";

                case 4:
                    return "_yipFour1";

                case 5:
                    return "_yipFive1";

                case 6:
                    return "_yipSix1";

                case 7:
                    return "_yipSeven1";

                default:
                    return "_yipOne1";
            }
        }

        public override void Render()
        {
            base.Render();
        }

        /// <summary>
        /// Converts degrees to radians and also stores the opposite heading in
        /// reverseAngleInRadians.
        /// </summary>
        public double GetAngle(float angle)
        {
            float f = MathHelper.ToRadians(angle);

            reverseAngleInRadians = MathHelper.ToRadians(angle + 180);

            return f;
        }

        /// <summary>
        /// The count includes this dog. Removing the last one replaces the current scene with
        /// WinScreen before the dog removes itself.
        /// </summary>
        public void Destroy()
        {
            List<Dog> list = GetEntities<Dog>();

            if (list.Count <= 1)
            {
                Global.GAME.RemoveScene();

                Global.GAME.AddScene(new WinScreen());
            }

            RemoveSelf();
        }

        /// <summary>
        /// The order fixes the integers compared in Update's switch. nothing is 0 and comes only
        /// from GetClosestDirection.
        /// </summary>
        private enum Move
        {
            nothing,
            up,
            upRight,
            right,
            downRight,
            down,
            downLeft,
            left,
            upLeft,
            yawn
        }
    }
}
