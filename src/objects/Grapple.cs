/*
 * Flies player one's grapple hook in a straight line from the aim point, then acts on the first
 * thing it touches. Each Update probes around the hook. Contact with a PLAYER2-type entity freezes
 * it and flags the player to be pulled. A Dog or SmogMonster is handed this grapple, and the hook
 * then steers back toward the player until it reaches them. Player1Aimer creates the hook, and
 * clearing Player1Aimer.IsActive is how the grapple ends that aim phase.
 */
using System;
using Otter;
using Puppyups.Utilities;

namespace Puppyups.objects
{
    class Grapple : Entity
    {
    private Spritemap<string> _spriteMap;
        private BasicMovement movement;
        private Button button;

        float _sourceX;
        float _sourceY;
        float speed;

        /// <summary>
        /// Heading kept in [0, 2π) by GetDirection and GetRealDirection and read by GetVelocity.
        /// </summary>
        double angleInRadians;
        double reverseAngleInRadians;

    /// <summary>
    /// Set by the constructor so the first Update adds one Chain referring to this grapple; Update
    /// clears it afterwards.
    /// </summary>
    public bool SpawnChain;

    /// <summary>
    /// Cleared by the first contact of any kind, so at most one of gotDog, gotSmog and gotWall ever
    /// becomes true and later contacts are ignored.
    /// </summary>
    private bool onlyGetOne;
    private bool gotDog;
    private bool gotSmog;
    private bool gotWall;
    private bool first;



        /// <summary>
        /// Last vector from GetVelocity, forced onto the movement axis each frame while the hook is
        /// flying or returning.
        /// </summary>
        Vector2 velocity;
        

    /// <summary>
    /// X and Y are assigned before GetDirection because the heading runs from the source point to
    /// the spawn point.
    /// </summary>
    public Grapple(float x, float y, float sourceX, float sourceY) : base()
        {
        X = x;
        Y = y;
        _sourceX = sourceX;
        _sourceY = sourceY;
        GetDirection ();

        SetHitbox (10, 10, (int)Global.Type.GRAPPLE);
        Collider.X = -5f;
        Collider.Y = -5f;

        _spriteMap = new Spritemap<string> (Assets.GRAPPLE, 10, 10);
        _spriteMap.Add ("main", new[] { 0 }, new[] { 7f,7f });
        _spriteMap.Play ("main", true);
        _spriteMap.CenterOrigin ();
        Graphic = _spriteMap;

        var axis = new Axis ();
        movement = new BasicMovement (600, 600, 600);
        movement.Axis = axis;
        movement.Collider = Collider;
        AddComponents (axis, movement);
        speed = 5f;

        first = true;
        onlyGetOne = true;
        SpawnChain = true;

        SoundManager.PlayRequestedSound("_grapple", 1);
        }

        public override void Update()
        {
            base.Update();

        // First frame only: spawning on a PLAYER2-type entity removes the grapple and ends aiming,
        // though the rest of this Update still runs.
        if (first) {
            first = false;
            

            var playerCheck = Collider.Collide (X, Y, (int)Global.Type.PLAYER2);
            if (playerCheck != null) { Destroy(); Player1Aimer.IsActive = false; }
        }


        // In flight the velocity comes from the heading fixed at construction; e.g. heading 3π/2
        // gives (0, -5), straight up the screen.
        if (gotDog == false && gotWall == false && gotSmog == false) {

            GetVelocity (angleInRadians);
            movement.Axis.ForceState (velocity);
        } 
        else if (gotDog || gotSmog) {
            // Hooked to a Dog or SmogMonster: re-aim each frame from the grapple toward player
            // one's current position.
            GetRealDirection ((int)Global.PlayerX, (int)Global.PlayerY, (int)X, (int)Y);
            GetVelocity (angleInRadians);
            movement.Axis.ForceState (velocity);


            // Reaching player one removes the grapple and clears IsActive, so Player1Aimer removes
            // itself on its next Update.
            var playerCheck = Collider.Collide (X, Y, Global.Type.PLAYER);
            if (playerCheck != null) {
                Player1Aimer.IsActive = false;
                Destroy();

            }

            }

        // After the PLAYER2-type contact no velocity is forced and movement stays frozen at the
        // hit point.
        if (gotWall) {
            movement.Freeze = true;

        }

        if (SpawnChain) {
            SpawnChain = false;
            Scene.Add (new Chain (X, Y, this, null));
        }



        // Every target type is probed one pixel above, below, left and right, so touching edges
        // count as contact, not only overlap.
        var collisionPlayer = Collider.Collide(X, Y -1, (int)Global.Type.PLAYER2);
       
        var collisionPlayerLeft = Collider.Collide(X - 1, Y, (int)Global.Type.PLAYER2);
        var collisionPlayerRight = Collider.Collide(X + 1, Y, (int)Global.Type.PLAYER2);
        var collisionPlayerUp = Collider.Collide(X, Y+1, (int)Global.Type.PLAYER2);


        var collisionDog = Collider.Collide(X, Y -1, (int)Global.Type.DOG);
        var collisionDogUp = Collider.Collide(X, Y + 1, (int)Global.Type.DOG);
        var collisionDogLeft = Collider.Collide(X - 1, Y, (int)Global.Type.DOG);
        var collisionDogRight = Collider.Collide(X + 1, Y, (int)Global.Type.DOG);
        var collisionSmog = Collider.Collide(X, Y - 1, (int)Global.Type.SMOGMONSTER);
        var collisionSmogUp = Collider.Collide(X, Y + 1, (int)Global.Type.SMOGMONSTER);
        var collisionSmogLeft = Collider.Collide(X - 1, Y, (int)Global.Type.SMOGMONSTER);
        var collisionSmogRight = Collider.Collide(X + 1, Y, (int)Global.Type.SMOGMONSTER);

            // Checked before Dog and SmogMonster, so this contact wins if several touch in one
            // frame; the hit point is published in Global.GrappleX/Y.
            if ((collisionPlayer != null || collisionPlayerUp != null || collisionPlayerLeft != null || collisionPlayerRight != null) && onlyGetOne) {
            onlyGetOne = false;
            gotWall = true;
            Puppyups.entities.Player.Pulled = true;
            Puppyups.entities.Player.OneTimeGrappleAngle = true;

            Global.GrappleX = X;
            Global.GrappleY = Y;
            SoundManager.PlayRequestedSound("_pull", 1);
            }

        // One Dog is hooked, the first found in probe order Y-1, Y+1, X-1, X+1; it is marked
        // Pulled and given this grapple.
        if ((collisionDog != null || collisionDogUp != null || collisionDogLeft != null || collisionDogRight != null) && onlyGetOne) {
            onlyGetOne = false;
            gotDog = true;
            if (collisionDog != null) {
              
                (collisionDog.Entity as Dog).Pulled = true;
                (collisionDog.Entity as Dog).friendlyGrapple = this;
            }
            else if (collisionDogUp != null) {
                (collisionDogUp.Entity as Dog).Pulled = true;
                (collisionDogUp.Entity as Dog).friendlyGrapple = this;

            }
            else if (collisionDogLeft != null) {
                (collisionDogLeft.Entity as Dog).Pulled = true;
                (collisionDogLeft.Entity as Dog).friendlyGrapple = this;
            }
            else if (collisionDogRight != null) {
                (collisionDogRight.Entity as Dog).Pulled = true;
                (collisionDogRight.Entity as Dog).friendlyGrapple = this;
            }

        }

        // Reached only if neither block above claimed a contact this frame; the SmogMonster is
        // chosen and marked as for the Dog.
        if ((collisionSmog != null || collisionSmogUp != null || collisionSmogLeft != null || collisionSmogRight != null) && onlyGetOne) {
            onlyGetOne = false;
            gotSmog = true;
           
            if (collisionSmog != null) {
                
                (collisionSmog.Entity as SmogMonster).Pulled = true;
                (collisionSmog.Entity as SmogMonster).friendlyGrapple = this;
               
            }
            else if (collisionSmogUp != null) {
                (collisionSmogUp.Entity as SmogMonster).Pulled = true;
                (collisionSmogUp.Entity as SmogMonster).friendlyGrapple = this;

            }
            else if (collisionSmogLeft != null) {
                (collisionSmogLeft.Entity as SmogMonster).Pulled = true;
                (collisionSmogLeft.Entity as SmogMonster).friendlyGrapple = this;
            }
            else if (collisionSmogRight != null) {
                (collisionSmogRight.Entity as SmogMonster).Pulled = true;
                (collisionSmogRight.Entity as SmogMonster).friendlyGrapple = this;
            }

        }

        // Only X is bounded: leaving 0..Global.MW removes the grapple.
        if (X > Global.MW || X < 0) this.RemoveSelf();
        }

        /// <summary>
        /// Angle from source to spawn point, both truncated to int. Example: a spawn 30 above the
        /// source gives atan2(-30, 0) = -90°, which becomes 270° (3π/2). The shift only moves the
        /// value into [0, 2π), so direction is unchanged.
        /// </summary>
        public void GetDirection()
            {
            Point pointFrom = new Point((int)_sourceX, (int)_sourceY);
            Point pointTarget = new Point((int)X, (int)Y);

            angleInRadians = Math.Atan2(pointTarget.Y - pointFrom.Y, pointTarget.X - pointFrom.X);
            reverseAngleInRadians = angleInRadians + Math.PI;



            float angleInDegrees = MathHelper.ToDegrees((float)angleInRadians);

            if (angleInDegrees < 0)
            {
                angleInDegrees += 360;
                angleInRadians = MathHelper.ToRadians(angleInDegrees);
                reverseAngleInRadians = angleInRadians + Math.PI;
            }
            }

        /// <summary>
        /// Same normalized heading but between the given points, leaving reverseAngleInRadians
        /// alone; Update passes the grapple as source and the player as destination.
        /// </summary>
        public void GetRealDirection(int destX, int destY, int sourceX, int sourceY)
        {
            Point pointFrom = new Point(sourceX, sourceY);
            Point pointTarget = new Point(destX, destY);

            angleInRadians = Math.Atan2(pointTarget.Y - pointFrom.Y, pointTarget.X - pointFrom.X);



            float angleInDegrees = MathHelper.ToDegrees((float)angleInRadians);

            if (angleInDegrees < 0)
            {
                angleInDegrees += 360;
                angleInRadians = MathHelper.ToRadians(angleInDegrees);
            }
        }



        /// <summary>
        /// At speed 5 and heading π this yields (-5, 0), moving left.
        /// </summary>
        private void GetVelocity(double originalAngle) //gets the velocity of the projectile and outputs a vector in the given angle
        {
            float x = speed * (float)Math.Cos(originalAngle);
            float y = speed * (float)Math.Sin(originalAngle);

            velocity = new Vector2(x, y);
        }

   

        /// <summary>
        /// Only removes the entity; callers clear Player1Aimer.IsActive themselves when aiming
        /// should end.
        /// </summary>
        public void Destroy()
        {
            RemoveSelf();
        }


        public override void Render()
        {
            base.Render();

        }
        }


    }
