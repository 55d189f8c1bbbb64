/*
 * Lays a collectible piece along a grapple's path, in one of three tiers that award different
 * points. Each chain tracks the grapple that spawned it. Once that grapple has moved off it, the
 * chain tells the grapple to lay the next piece. The chain is removed when the first player
 * touches it, or when its own grapple later passes back over it.
 */
using Otter;
using Puppyups.Utilities;

namespace Puppyups.objects
{
    class Chain : Entity
    {
        Spritemap<string> _spriteMap;

        /// <summary>
        /// Owning grapple of the first kind. Update works with whichever of this field and the next
        /// is non-null, and removes the chain when both are null.
        /// </summary>
        Grapple _marriedEntity;

        Grapple2 _marriedEntity2;

        /// <summary>
        /// Set only after the chain has stopped overlapping its grapple, so the grapple cannot
        /// remove the chain in the frames while it still sits on it.
        /// </summary>
        bool canDieByGrapple;

        bool plat;

        bool silver;

        bool gold;

        /// <summary>
        /// True until the spawn hand-off is done, so SpawnChain is set on the grapple at most once.
        /// </summary>
        bool one = true;

        public Chain(float x, float y, Grapple e, Grapple2 e2) : base()
        {
            X = x;
            Y = y;

            _marriedEntity = e;

            _marriedEntity2 = e2;

            // A 10x10 box shifted by half its size, so it is centered on X,Y like the centered
            // sprite.
            SetHitbox(10, 10, (int)Global.Type.CHAIN);
            Collider.X = -5;
            Collider.Y = -5;

            _spriteMap = new Spritemap<string>
                ("assets/gfx/objects/chain.png", 10, 10);

            _spriteMap.Add("main", new int[] { 0, 1, 2, 3 }, new float[] { 10, 10 });

            _spriteMap.Play("main", true);

            _spriteMap.CenterOrigin();

            // Two separate rolls. Gold is decided first, silver only if that roll misses, and
            // platinum otherwise, so exactly one tier flag ends up true.
            if (Rand.Int(0, 2) == 1)
            {
                _spriteMap.Color = Color.Yellow;
                gold = true;
            }
            else if (Rand.Int(0, 2) == 1)
            {
                _spriteMap.Color = Color.Grey;
                silver = true;
            }

            else
            {
                _spriteMap.Color = Color.White;
                plat = true;
            }

            Graphic = _spriteMap;
        }

        public override void Update()
        {
            base.Update();

            if (_marriedEntity == null && _marriedEntity2 == null)
                RemoveSelf();

            // Fires once the grapple has moved clear of this chain. The first-kind grapple is
            // checked first; the second kind is checked only when the first branch did not fire.
            if (!AmICollidingWithMyFriends(Collider) && one && _marriedEntity != null)
            {
                one = false;

                canDieByGrapple = true;

                _marriedEntity.SpawnChain = true;
            }

            else if (!AmICollidingWithMyFriends2(Collider) && one && _marriedEntity2 != null)
            {
                one = false;

                canDieByGrapple = true;

                _marriedEntity2.SpawnChain = true;
            }

            // Player one is checked first. The player-two block below only runs when player one is
            // not touching this frame, so a chain pays out once. Rewards are platinum 4, gold 3
            // and silver 2.
            Collider collider = Collider.Collide(X, Y, (int)Global.Type.PLAYER);
            if (collider != null)
            {
                if (plat)
                {
                    SoundManager.PlayRequestedSound("_platcoin", 1);

                    Global.Player1PlatRingsCollected++;

                    Global.score += 4;
                }

                else if (silver)
                {
                    SoundManager.PlayRequestedSound("_silvercoin", 1);

                    Global.Player1SilverRingsCollected++;

                    Global.score += 2;
                }

                else if (gold)
                {
                    SoundManager.PlayRequestedSound("_goldcoin", 1);

                    Global.Player1GoldRingsCollected++;

                    Global.score += 3;
                }

                RemoveSelf();
            }

            Collider collider1 = Collider.Collide(X, Y, (int)Global.Type.PLAYER2);
            if (collider1 != null && collider == null)
            {

                if (plat)
                {
                    SoundManager.PlayRequestedSound("_platcoin", 1);

                    Global.Player2PlatRingsCollected++;

                    Global.score2 += 4;
                }

                else if (silver)
                {
                    SoundManager.PlayRequestedSound("_silvercoin", 1);

                    Global.Player2SilverRingsCollected++;

                    Global.score2 += 2;
                }

                else if (gold)
                {
                    SoundManager.PlayRequestedSound("_goldcoin", 1);

                    Global.Player2GoldRingsCollected++;

                    Global.score2 += 3;
                }

                RemoveSelf();
            }


            // Collide returns some grapple-type collider. Comparing InstanceId means only the
            // grapple that laid this chain removes it, not another grapple passing by.
            if (canDieByGrapple == true && _marriedEntity != null)
            {
                Collider collider2 = Collider.Collide(X, Y, (int)Global.Type.GRAPPLE);
                if (collider2 != null)
                {
                    if (_marriedEntity.InstanceId == collider2.Entity.InstanceId)
                        RemoveSelf();
                }
            }

            else if (canDieByGrapple == true && _marriedEntity2 != null)
            {
                Collider collider2 = Collider.Collide(X, Y, (int)Global.Type.GRAPPLE2);
                if (collider2 != null)
                {
                    if (_marriedEntity2.InstanceId == collider2.Entity.InstanceId)
                        RemoveSelf();
                }
            }
        }
        /// <summary>
        /// True when the hitbox overlaps any GRAPPLE-type collider at the current position, not
        /// specifically the owning one.
        /// </summary>
        public bool AmICollidingWithMyFriends(Collider c)
        {
            Collider collider = c.Collide(X, Y, (int)Global.Type.GRAPPLE);

            if (collider != null)
                return true;
            return false;
        }
        public bool AmICollidingWithMyFriends2(Collider c)
        {
            Collider collider = c.Collide(X, Y, (int)Global.Type.GRAPPLE2);

            if (collider != null)
                return true;
            return false;
        }

        public override void Render()
        {
            base.Render();
        }
    }
}
