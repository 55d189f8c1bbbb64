/*
 * Draws one character as a sprite that stays fixed on screen, taken from a sheet of 10-by-10 pixel
 * cells. The constructor loads the sheet, registers one single-frame animation per cell through
 * addSprites, and stores the requested position as an offset from the camera. Each Update adds the
 * camera position back onto that offset, then plays the animation that matches the public string
 * c, which callers may change at any time.
 */
using Otter;

namespace Puppyups.UI
{
    internal class Numbers : Entity
    {
        /// <summary>
        /// The sheet is cut into 10x10 cells. Each animation name is a cell index written as
        /// decimal text, so names run from "0" to "43".
        /// </summary>
        Spritemap<string> sprite;
        /// <summary>
        /// Update reads this every frame, so a new value shows on the next frame. Letters match in
        /// either case. A value that matches no case in Update leaves the last frame showing.
        /// </summary>
        public string c = "";
        /// <summary>
        /// _xO and _yO hold the constructor position as an offset from the camera corner, not as a
        /// world position.
        /// </summary>
        float _xO = 0.0f;
        float _yO = 0.0f;
        public Numbers(float x, float y, string charToDisplay, Color color, float scale = 1.0f, int layer = 1) : base(0, 0)
        {
            X = x;
            Y = y;
            c = charToDisplay;
            _xO = x;
            _yO = y;
            // The hitbox is 16x16 whatever the scale, and it is tagged with the NUMBERS collision
            // type cast to int.
            SetHitbox(16, 16, (int)Global.Type.NUMBERS);

            sprite = new Spritemap<string>("assets/gfx/ui/WhiteLettersAndNumbers.png", 10, 10);
            // This must run before the first Play, because every Play call names one of the
            // animations it registers.
            addSprites();
                // The glyph starts on cell 12, the same cell Update uses for an empty string or a
                // space, and shows it until the first Update.
                sprite.Play("12");
            sprite.Color = new Color(color);
            sprite.Scale = scale;
            Graphic = sprite;
            Layer = layer;
        }

        public override void Update()
        {
            base.Update();
            // Re-adding the camera each frame keeps the glyph in one screen spot. For example,
            // offset (20,5) with the camera at (300,0) gives world position (320,5).
            X = Scene.CameraX + _xO; 
            Y = Scene.CameraY + _yO;

            // These are separate ifs rather than else-if chains, but their values never overlap,
            // so at most one Play runs per frame.
            if (c == "")
                sprite.Play("12");
            if (c == " ")
                sprite.Play("12");
            if (c == "0")
                sprite.Play("0");
            if (c == "1")
                sprite.Play("1");
            if (c == "2")
                sprite.Play("2");
            if (c == "3")
                sprite.Play("3");
            if (c == "4")
                sprite.Play("4");
            if (c == "5")
                sprite.Play("5");
            if (c == "6")
                sprite.Play("6");
            if (c == "7")
                sprite.Play("7");
            if (c == "8")
                sprite.Play("8");
            if (c == "9")
                sprite.Play("9");
            // "cc" is the only value longer than one character that has a frame. Any other longer
            // string matches nothing.
            if (c == "cc")
                sprite.Play("10");
            if (c == "!")
                sprite.Play("11");
            // Letters count up from cell 13, so a is 13 and z is 13 + 25 = 38. Punctuation carries
            // on from 39 to 43.
            if (c == "a" || c == "A")
                sprite.Play("13");
            if (c == "b" || c == "B")
                sprite.Play("14");
            if (c == "c" || c == "C")
                sprite.Play("15");
            if (c == "d" || c == "D")
                sprite.Play("16");
            if (c == "e" || c == "E")
                sprite.Play("17");
            if (c == "f" || c == "F")
                sprite.Play("18");
            if (c == "g" || c == "G")
                sprite.Play("19");
            if (c == "h" || c == "H")
                sprite.Play("20");
            if (c == "i" || c == "I")
                sprite.Play("21");
            if (c == "j" || c == "J")
                sprite.Play("22");
            if (c == "k" || c == "K")
                sprite.Play("23");
            if (c == "l" || c == "L")
                sprite.Play("24");
            if (c == "m" || c == "M")
                sprite.Play("25");
            if (c == "n" || c == "N")
                sprite.Play("26");
            if (c == "o" || c == "O")
                sprite.Play("27");
            if (c == "p" || c == "P")
                sprite.Play("28");
            if (c == "q" || c == "Q")
                sprite.Play("29");
            if (c == "r" || c == "R")
                sprite.Play("30");
            if (c == "s" || c == "S")
                sprite.Play("31");
            if (c == "t" || c == "T")
                sprite.Play("32");
            if (c == "u" || c == "U")
                sprite.Play("33");
            if (c == "v" || c == "V")
                sprite.Play("34");
            if (c == "w" || c == "W")
                sprite.Play("35");
            if (c == "x" || c == "X")
                sprite.Play("36");
            if (c == "y" || c == "Y")
                sprite.Play("37");
            if (c == "z" || c == "Z")
                sprite.Play("38");
            if (c == "-")
                sprite.Play("39");
            if (c == "=")
                sprite.Play("40");
            if (c == ">")
                sprite.Play("41");
            if (c == ":")
                sprite.Play("42");
            if (c == ",")
                sprite.Play("43");
        }

        public void addSprites()
        {
            // Each animation holds only the cell whose index equals its name, so playing "27"
            // shows cell 27.
            sprite.Add("0", new int[] { 0 });
            sprite.Add("1", new int[] { 1 });
            sprite.Add("2", new int[] { 2 });
            sprite.Add("3", new int[] { 3 });
            sprite.Add("4", new int[] { 4 });
            sprite.Add("5", new int[] { 5 });
            sprite.Add("6", new int[] { 6 });
            sprite.Add("7", new int[] { 7 });
            sprite.Add("8", new int[] { 8 });
            sprite.Add("9", new int[] { 9 });
            sprite.Add("10", new int[] { 10 });
            sprite.Add("11", new int[] { 11 });
            sprite.Add("12", new int[] { 12 });
            sprite.Add("13", new int[] { 13 });
            sprite.Add("14", new int[] { 14 });
            sprite.Add("15", new int[] { 15 });
            sprite.Add("16", new int[] { 16 });
            sprite.Add("17", new int[] { 17 });
            sprite.Add("18", new int[] { 18 });
            sprite.Add("19", new int[] { 19 });
            sprite.Add("20", new int[] { 20 });
            sprite.Add("21", new int[] { 21 });
            sprite.Add("22", new int[] { 22 });
            sprite.Add("23", new int[] { 23 });
            sprite.Add("24", new int[] { 24 });
            sprite.Add("25", new int[] { 25 });
            sprite.Add("26", new int[] { 26 });
            sprite.Add("27", new int[] { 27 });
            sprite.Add("28", new int[] { 28 });
            sprite.Add("29", new int[] { 29 });
            sprite.Add("30", new int[] { 30 });
            sprite.Add("31", new int[] { 31 });
            sprite.Add("32", new int[] { 32 });
            sprite.Add("33", new int[] { 33 });
            sprite.Add("34", new int[] { 34 });
            sprite.Add("35", new int[] { 35 });
            sprite.Add("36", new int[] { 36 });
            sprite.Add("37", new int[] { 37 });
            sprite.Add("38", new int[] { 38 });
            sprite.Add("39", new int[] { 39 });
            sprite.Add("40", new int[] { 40 });
            sprite.Add("41", new int[] { 41 });
            sprite.Add("42", new int[] { 42 });
            sprite.Add("43", new int[] { 43 });
        }

        public void Destroy()
        {
            // Takes this glyph out of the scene it was added to.
            RemoveSelf();
        }
    }
}
