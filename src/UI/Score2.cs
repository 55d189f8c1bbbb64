/*
 * Shows Global.score2 as a row of fifteen single-character Numbers entities, one per decimal place
 * from units up to hundred trillions. Added creates all fifteen 8 pixels apart, with the units
 * place rightmost, and adds each one to the current scene. Update watches Global.score2. When it
 * differs from the last value shown, Update measures the decimal string, calls the one method
 * matching that length, and then copies one character into each place whose flag is on. Each
 * length method sets a visibility flag and a string index for every place the length reaches, and
 * clears the flags of every higher place.
 */
using System;
using Otter;
using Puppyups;

namespace Puppyups.UI
{
	class Score2 : Entity
	{
		//It is what it is, don't judge

		//Specifying the Place Holders
		public Numbers place_units;
		/// <summary>
		/// Each place field is null until Added runs. After that, Update writes its c text whenever
		/// the score changes.
		/// </summary>
		public Numbers place_tens;
		public Numbers place_hundreds;
		public Numbers place_thousands;
		public Numbers place_tenThousands;
		public Numbers place_hunThousands;
		public Numbers place_millions;
		public Numbers place_tenMillions;
		public Numbers place_hunMillions;
		public Numbers place_billions;
		public Numbers place_tenBillions;
		public Numbers place_hunBillions;
		public Numbers place_trillions;
		public Numbers place_tenTrillions;
		public Numbers place_hunTrillions;

		//What number is in the score?
		public long holdingNumber = 0;
		//How big is the score?
		public int size = 0;

		//What place do we want to start these at?
		//Units is 0 by default since we don't have anything less than 1
		int unitsStart = 0;
		/// <summary>
		/// Each start index is the position in the score's decimal string that its place reads. For
		/// a string of length n, the place worth 10 to the power k reads index n - 1 - k. An index
		/// is only read while its matching flag is true, so an index left over from a longer score
		/// has no effect once its flag is cleared.
		/// </summary>
		int tensStart = 0;
		int hunStart = 0;
		int thouStart = 0;
		int tenThouStart = 0;
		int hunThouStart = 0;
		int millStart = 0;
		int tenMillStart = 0;
		int hunMillStart = 0;
		int billStart = 0;
		int tenBillStart = 0;
		int hunBillStart = 0;
		int trillStart = 0;
		int tenTrillStart = 0;
		int hunTrillStart = 0;

		//What is the starting position of the first place holder?

		public bool isUnit = false;

		/// <summary>
		/// Each flag decides whether its place shows a character from the score or is set to an
		/// empty string. Only the length methods below change the flags.
		/// </summary>
		public bool isTens = false;

		public bool isHundreds = false;

		public bool isThousands = false;

		public bool isTenThousands = false;

		public bool isHunThousands = false;

		public bool isMillions = false;

		public bool isTenMillions = false;

		public bool isHunMillions = false;

		public bool isBillions = false;

		public bool isTenBillions = false;

		public bool isHunBillions = false;

		public bool isTrillions = false;

		public bool isTenTrillions = false;

		public bool isHunTrillions = false;


		/// <summary>
		/// These are this entity's offsets from the camera and the base position the digit entities
		/// are laid out from. The constructor overwrites both defaults.
		/// </summary>
		int startingPositionX = 16;
		int startingPositionY = 2;
		public Score2(int spx, int spy)
		{
			startingPositionX = spx;
			startingPositionY = spy;
		}

		/// <summary>
		/// Runs when this entity is added to a scene. Units sits at +112, which is 14 steps of 8
		/// pixels, and each higher place steps 8 pixels left, so hundred trillions lands exactly on
		/// startingPositionX. Units and tens start as "0" and the rest as a blank space. That text
		/// stays until Global.score2 first differs from holdingNumber.
		/// </summary>
		public override void Added()
		{
			base.Added();
			place_units = new Numbers(startingPositionX + 112, startingPositionY, "0", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_units);
			place_tens = new Numbers(startingPositionX + 104, startingPositionY, "0", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_tens);
			place_hundreds = new Numbers(startingPositionX + 96 , startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_hundreds);
			place_thousands = new Numbers(startingPositionX + 88, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_thousands);
			place_tenThousands = new Numbers(startingPositionX + 80, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_tenThousands);
			place_hunThousands = new Numbers(startingPositionX + 72, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_hunThousands);
			place_millions = new Numbers(startingPositionX + 64, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_millions);
			place_tenMillions = new Numbers(startingPositionX + 56, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_tenMillions);
			place_hunMillions = new Numbers(startingPositionX + 48, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_hunMillions);
			place_billions = new Numbers(startingPositionX + 40, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_billions);
			place_tenBillions = new Numbers(startingPositionX + 32, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_tenBillions);
			place_hunBillions = new Numbers(startingPositionX + 24, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_hunBillions);
			place_trillions = new Numbers(startingPositionX + 16, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_trillions);
			place_tenTrillions = new Numbers(startingPositionX + 8, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_tenTrillions);
			// The digit entities are added to Global.GAME.Scene directly rather than to this
			// entity, so each one is a separate member of the scene.
			place_hunTrillions = new Numbers(startingPositionX, startingPositionY, " ", Color.Magenta, 1, -10); Global.GAME.Scene.Add(place_hunTrillions);
		}

		/// <summary>
		/// Keeps this entity positioned relative to the camera every frame. The digit text is only
		/// rebuilt when the score has changed, so an unchanged score costs one comparison per
		/// frame.
		/// </summary>
		public override void Update()
		{
			base.Update();
			//Take it away camera!
			X = Scene.CameraX + startingPositionX;
			Y = Scene.CameraY + startingPositionY;
			// holdingNumber also starts at 0, so a score that is still 0 never triggers a rebuild.
			if (holdingNumber != Global.score2)
			{
				//Count how big it is
				size = Convert.ToString(Global.score2).Length;

				//Check how big it is, if it's not big enough, make most of the palceholders not render.
				if (size == 1) Units();
				// Exactly one of these calls runs for lengths 1 to 15. A negative score counts its
				// minus sign, so -5 has length 2 and Tens puts "-" in the tens place and "5" in
				// units. A string longer than 15 matches no branch, and the flags and indices from
				// the previous call stay as they were.
				if (size == 2) Tens();
				if (size == 3) Hundreds();
				if (size == 4) Thousands();
				if (size == 5) TenThousands();
				if (size == 6) HunThousands();
				if (size == 7) Millions();
				if (size == 8) TenMillions();
				if (size == 9) HunMillions();
				if (size == 10) Billions();
				if (size == 11) TenBillions();
				if (size == 12) HunBillions();
				if (size == 13) Trillions();
				if (size == 14) TenTrillions();
				if (size == 15) HunTrillions();

				//If they're suppose to show their values, take substrings of the values and set those instead
				if (isUnit) place_units.c = Convert.ToString(Global.score2).Substring(unitsStart, 1); else place_units.c = "";
				// Worked example: for 4072, size is 4 and Thousands sets thouStart 0, hunStart 1,
				// tensStart 2 and unitsStart 3. The places therefore read "4", "0", "7" and "2",
				// and every place above thousands gets "".
				if (isTens) place_tens.c = Convert.ToString(Global.score2).Substring(tensStart, 1); else place_tens.c = "";
				if (isHundreds) place_hundreds.c = Convert.ToString(Global.score2).Substring(hunStart, 1); else place_hundreds.c = "";
				if (isThousands) place_thousands.c = Convert.ToString(Global.score2).Substring(thouStart, 1); else place_thousands.c = "";
				if (isTenThousands) place_tenThousands.c = Convert.ToString(Global.score2).Substring(tenThouStart, 1); else place_tenThousands.c = "";
				if (isHunThousands) place_hunThousands.c = Convert.ToString(Global.score2).Substring(hunThouStart, 1); else place_hunThousands.c = "";
				if (isMillions) place_millions.c = Convert.ToString(Global.score2).Substring(millStart, 1); else place_millions.c = "";
				if (isTenMillions) place_tenMillions.c = Convert.ToString(Global.score2).Substring(tenMillStart, 1); else place_tenMillions.c = "";
				if (isHunMillions) place_hunMillions.c = Convert.ToString(Global.score2).Substring(hunMillStart, 1); else place_hunMillions.c = "";
				if (isBillions) place_billions.c = Convert.ToString(Global.score2).Substring(billStart, 1); else place_billions.c = "";
				if (isTenBillions) place_tenBillions.c = Convert.ToString(Global.score2).Substring(tenBillStart, 1); else place_tenBillions.c = "";
				if (isHunBillions) place_hunBillions.c = Convert.ToString(Global.score2).Substring(hunBillStart, 1); else place_hunBillions.c = "";
				if (isTrillions) place_trillions.c = Convert.ToString(Global.score2).Substring(trillStart, 1); else place_trillions.c = "";
				if (isTenTrillions) place_tenTrillions.c = Convert.ToString(Global.score2).Substring(tenTrillStart, 1); else place_tenTrillions.c = "";
				if (isHunTrillions) place_hunTrillions.c = Convert.ToString(Global.score2).Substring(hunTrillStart, 1); else place_hunTrillions.c = "";
				// This is recorded only after every place has been written, so later frames skip
				// the rebuild until Global.score2 changes again.
				holdingNumber = Global.score2;
			} //if there's a change in score, update placeholders
		}
		/// <summary>
		/// Length 1: only the units place shows, reading index 0, and all fourteen higher places
		/// are blanked. This matters when the score shrinks, for example from 150 to 7, because the
		/// old tens and hundreds characters are then replaced with "".
		/// </summary>
		public void Units()
		{
			isUnit = true;
			unitsStart = 0;
			isTens = false;
			isHundreds = false;
			isThousands = false;
			isTenThousands = false;
			isHunThousands = false;
			isMillions = false;
			isTenMillions = false;
			isHunMillions = false;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;
			//It is what it is
		}
		/// <summary>
		/// Length 2: units reads index 1 and tens reads index 0, so 42 gives tens "4" and units
		/// "2".
		/// </summary>
		public void Tens()
		{
			isUnit = true;
			unitsStart = 1;
			isTens = true;
			tensStart = 0;
			isHundreds = false;
			isThousands = false;
			isTenThousands = false;
			isHunThousands = false;
			isMillions = false;
			isTenMillions = false;
			isHunMillions = false;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;
			//It is what it is
		}
		/// <summary>
		/// Length 3: each start index is 2 minus the place's power, so 305 shows "3", "0" and "5"
		/// from hundreds down to units.
		/// </summary>
		public void Hundreds()
		{
			isUnit = true;
			unitsStart = 2;
			isTens = true;
			tensStart = 1;
			isHundreds = true;
			hunStart = 0;
			isThousands = false;
			isTenThousands = false;
			isHunThousands = false;
			isMillions = false;
			isTenMillions = false;
			isHunMillions = false;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;
			//It is what it is
		}
		/// <summary>
		/// Length 4: thousands takes the leading character at index 0, and units takes the last one
		/// at index 3.
		/// </summary>
		public void Thousands()
		{
			isUnit = true;
			unitsStart = 3;
			isTens = true;
			tensStart = 2;
			isHundreds = true;
			hunStart = 1;
			isThousands = true;
			thouStart = 0;
			isTenThousands = false;
			isHunThousands = false;
			isMillions = false;
			isTenMillions = false;
			isHunMillions = false;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;
			//It is what it is
		}
		/// <summary>
		/// Length 5: ten-thousands reads index 0, and each lower place reads one index further
		/// along, ending with units at 4.
		/// </summary>
		public void TenThousands()
		{
			isUnit = true;
			unitsStart = 4;
			isTens = true;
			tensStart = 3;
			isHundreds = true;
			hunStart = 2;
			isThousands = true;
			thouStart = 1;
			isTenThousands = true;
			tenThouStart = 0;
			isHunThousands = false;
			isMillions = false;
			isTenMillions = false;
			isHunMillions = false;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;

		}
		/// <summary>
		/// Length 6: hundred-thousands through units read indices 0 to 5, and millions and every
		/// higher place are blanked.
		/// </summary>
		public void HunThousands()
		{
			isUnit = true;
			unitsStart = 5;
			isTens = true;
			tensStart = 4;
			isHundreds = true;
			hunStart = 3;
			isThousands = true;
			thouStart = 2;
			isTenThousands = true;
			tenThouStart = 1;
			isHunThousands = true;
			hunThouStart = 0;
			isMillions = false;
			isTenMillions = false;
			isHunMillions = false;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;

		}
		/// <summary>
		/// Length 7: millions reads index 0, so 1234567 shows "1" in millions and "7" in units at
		/// index 6.
		/// </summary>
		public void Millions()
		{
			isUnit = true;
			unitsStart = 6;
			isTens = true;
			tensStart = 5;
			isHundreds = true;
			hunStart = 4;
			isThousands = true;
			thouStart = 3;
			isTenThousands = true;
			tenThouStart = 2;
			isHunThousands = true;
			hunThouStart = 1;
			isMillions = true;
			millStart = 0;
			isTenMillions = false;
			isHunMillions = false;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;

		}
		/// <summary>
		/// Length 8: ten-millions reads index 0 and units reads index 7. The seven places from
		/// hundred-millions up are blanked.
		/// </summary>
		public void TenMillions()
		{
			isUnit = true;
			unitsStart = 7;
			isTens = true;
			tensStart = 6;
			isHundreds = true;
			hunStart = 5;
			isThousands = true;
			thouStart = 4;
			isTenThousands = true;
			tenThouStart = 3;
			isHunThousands = true;
			hunThouStart = 2;
			isMillions = true;
			millStart = 1;
			isTenMillions = true;
			tenMillStart = 0;
			isHunMillions = false;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;
		}
		/// <summary>
		/// Length 9: hundred-millions reads index 0 and units reads index 8. The six places from
		/// billions up are blanked.
		/// </summary>
		public void HunMillions()
		{
			isUnit = true;
			unitsStart = 8;
			isTens = true;
			tensStart = 7;
			isHundreds = true;
			hunStart = 6;
			isThousands = true;
			thouStart = 5;
			isTenThousands = true;
			tenThouStart = 4;
			isHunThousands = true;
			hunThouStart = 3;
			isMillions = true;
			millStart = 2;
			isTenMillions = true;
			tenMillStart = 1;
			isHunMillions = true;
			hunMillStart = 0;
			isBillions = false;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;

		}
		/// <summary>
		/// Length 10: billions reads the leading character and units reads index 9. Ten-billions
		/// and every higher place are blanked.
		/// </summary>
		public void Billions()
		{
			isUnit = true;
			unitsStart = 9;
			isTens = true;
			tensStart = 8;
			isHundreds = true;
			hunStart = 7;
			isThousands = true;
			thouStart = 6;
			isTenThousands = true;
			tenThouStart = 5;
			isHunThousands = true;
			hunThouStart = 4;
			isMillions = true;
			millStart = 3;
			isTenMillions = true;
			tenMillStart = 2;
			isHunMillions = true;
			hunMillStart = 1;
			isBillions = true;
			billStart = 0;
			isTenBillions = false;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;

		}
		/// <summary>
		/// Length 11: ten-billions reads index 0 and units reads index 10. Hundred-billions and the
		/// three trillion places are blanked.
		/// </summary>
		public void TenBillions()
		{
			isUnit = true;
			unitsStart = 10;
			isTens = true;
			tensStart = 9;
			isHundreds = true;
			hunStart = 8;
			isThousands = true;
			thouStart = 7;
			isTenThousands = true;
			tenThouStart = 6;
			isHunThousands = true;
			hunThouStart = 5;
			isMillions = true;
			millStart = 4;
			isTenMillions = true;
			tenMillStart = 3;
			isHunMillions = true;
			hunMillStart = 2;
			isBillions = true;
			billStart = 1;
			isTenBillions = true;
			tenBillStart = 0;
			isHunBillions = false;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;
		}
		/// <summary>
		/// Length 12: hundred-billions reads index 0 and units reads index 11. Only the three
		/// trillion places are blanked.
		/// </summary>
		public void HunBillions()
		{
			isUnit = true;
			unitsStart = 11;
			isTens = true;
			tensStart = 10;
			isHundreds = true;
			hunStart = 9;
			isThousands = true;
			thouStart = 8;
			isTenThousands = true;
			tenThouStart = 7;
			isHunThousands = true;
			hunThouStart = 6;
			isMillions = true;
			millStart = 5;
			isTenMillions = true;
			tenMillStart = 4;
			isHunMillions = true;
			hunMillStart = 3;
			isBillions = true;
			billStart = 2;
			isTenBillions = true;
			tenBillStart = 1;
			isHunBillions = true;
			hunBillStart = 0;
			isTrillions = false;
			isTenTrillions = false;
			isHunTrillions = false;

		}
		/// <summary>
		/// Length 13: trillions reads index 0 and units reads index 12, leaving ten-trillions and
		/// hundred-trillions blank.
		/// </summary>
		public void Trillions()
		{
			isUnit = true;
			unitsStart = 12;
			isTens = true;
			tensStart = 11;
			isHundreds = true;
			hunStart = 10;
			isThousands = true;
			thouStart = 9;
			isTenThousands = true;
			tenThouStart = 8;
			isHunThousands = true;
			hunThouStart = 7;
			isMillions = true;
			millStart = 6;
			isTenMillions = true;
			tenMillStart = 5;
			isHunMillions = true;
			hunMillStart = 4;
			isBillions = true;
			billStart = 3;
			isTenBillions = true;
			tenBillStart = 2;
			isHunBillions = true;
			hunBillStart = 1;
			isTrillions = true;
			trillStart = 0;
			isTenTrillions = false;
			isHunTrillions = false;
		}
		
		/// <summary>
		/// Length 14: ten-trillions reads index 0 and units reads index 13. Only hundred-trillions
		/// stays blank.
		/// </summary>
		public void TenTrillions()
		{
			isUnit = true;
			unitsStart = 13;
			isTens = true;
			tensStart = 12;
			isHundreds = true;
			hunStart = 11;
			isThousands = true;
			thouStart = 10;
			isTenThousands = true;
			tenThouStart = 9;
			isHunThousands = true;
			hunThouStart = 8;
			isMillions = true;
			millStart = 7;
			isTenMillions = true;
			tenMillStart = 6;
			isHunMillions = true;
			hunMillStart = 5;
			isBillions = true;
			billStart = 4;
			isTenBillions = true;
			tenBillStart = 3;
			isHunBillions = true;
			hunBillStart = 2;
			isTrillions = true;
			trillStart = 1;
			isTenTrillions = true;
			tenTrillStart = 0;
			isHunTrillions = false;
		}
		/// <summary>
		/// Length 15: all fifteen places show, from hundred-trillions at index 0 to units at index
		/// 14, filling the row from startingPositionX to startingPositionX + 112. Nothing is
		/// cleared here because there is no higher place.
		/// </summary>
		public void HunTrillions()
		{
			isUnit = true;
			unitsStart = 14;
			isTens = true;
			tensStart = 13;
			isHundreds = true;
			hunStart = 12;
			isThousands = true;
			thouStart = 11;
			isTenThousands = true;
			tenThouStart = 10;
			isHunThousands = true;
			hunThouStart = 9;
			isMillions = true;
			millStart = 8;
			isTenMillions = true;
			tenMillStart = 7;
			isHunMillions = true;
			hunMillStart = 6;
			isBillions = true;
			billStart = 5;
			isTenBillions = true;
			tenBillStart = 4;
			isHunBillions = true;
			hunBillStart = 3;
			isTrillions = true;
			trillStart = 2;
			isTenTrillions = true;
			tenTrillStart = 1;
			isHunTrillions = true;
			hunTrillStart = 0;
		}
	}
}
