/*
 * Displays Global.DogsLeft in fifteen digit slots, one Numbers entity per decimal place, 8 px
 * apart with units on the right. Added creates the slots; Update re-renders them only when
 * DogsLeft differs from the last value shown. Rendering takes two steps. The character count picks
 * one setter (Units through HunTrillions), which turns on the lowest n places and records which
 * string index each reads. Then each place either copies its one character or is blanked. The
 * flags and start indices are the state shared between the setters and Update.
 */
using Otter;
using Puppyups;

namespace Puppyups.UI
{
	class DogsScore : Entity
	{
		/// <summary>
		/// These are the digit slots from the rightmost (units) to the leftmost; each is created in
		/// Added, and Update rewrites its text.
		/// </summary>
		public Numbers place_units;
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

		/// <summary>
		/// Last value rendered. It starts at 0, so no refresh happens until DogsLeft first differs
		/// from 0; until then the placeholders set in Added stay on screen.
		/// </summary>
		public long holdingNumber = 0;

		/// <summary>
		/// Character count of DogsLeft.ToString(), used only to pick which setter runs.
		/// </summary>
		public int size = 0;

		/// <summary>
		/// Per-place switches: true means the place shows a character of the current string, false
		/// means it is blanked. Every setter writes all fifteen, so no flag from a longer earlier
		/// value survives.
		/// </summary>
		public bool isUnit = false;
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
		/// String index each place reads, counted from the left, and used only while the matching
		/// flag is true. For an n-character value, place k (units = 0) reads index n - 1 - k.
		/// </summary>
		int unitsStart = 0;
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
		/// <summary>
		/// Screen offsets of the leftmost slot; the constructor replaces these defaults with its
		/// arguments.
		/// </summary>
		int startingPositionX = 16;
		int startingPositionY = 2;

		/// <summary>
		/// The entity itself starts at 0,0. spx and spy only set where the slots go and the
		/// camera-relative offset used in Update.
		/// </summary>
		public DogsScore(int spx, int spy) : base(0, 0)
		{
			startingPositionX = spx;
			startingPositionY = spy;
		}

		/// <summary>
		/// The slots are added to whatever Global.GAME.Scene returns at this moment. They run from
		/// startingPositionX (hundred-trillions) to startingPositionX + 112 (units) in 8 px steps,
		/// all at scale 1 and layer -10.
		/// </summary>
		public override void Added()
		{
			base.Added();
			// Units and tens start as "0", while the higher places start as a space; later
			// refreshes blank unused places with an empty string instead.
			place_units = Global.GAME.Scene.Add(new Numbers(startingPositionX +112, startingPositionY, "0", Color.Green, 1.0f, -10));
			place_tens = Global.GAME.Scene.Add(new Numbers(startingPositionX + 104, startingPositionY, "0", Color.Green, 1.0f, -10));
			place_hundreds = Global.GAME.Scene.Add(new Numbers(startingPositionX + 96, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_thousands = Global.GAME.Scene.Add(new Numbers(startingPositionX + 88, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_tenThousands = Global.GAME.Scene.Add(new Numbers(startingPositionX + 80, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_hunThousands = Global.GAME.Scene.Add(new Numbers(startingPositionX + 72, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_millions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 64, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_tenMillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 56, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_hunMillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 48, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_billions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 40, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_tenBillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 32, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_hunBillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 24, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_trillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 16, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_tenTrillions = Global.GAME.Scene.Add(new Numbers(startingPositionX + 8, startingPositionY, " ", Color.Green, 1.0f, -10));
			place_hunTrillions = Global.GAME.Scene.Add(new Numbers(startingPositionX, startingPositionY, " ", Color.Green, 1.0f, -10));
		}

		public override void Update()
		{
			base.Update();
			// Keeps the entity's own position at a fixed offset from the camera.
			X = Scene.CameraX + startingPositionX;
			Y = Scene.CameraY + startingPositionY;
			// Comparing against holdingNumber skips all the string work on frames where the count
			// has not changed.
			if(holdingNumber != Global.DogsLeft)
			{
				// A negative count includes its minus sign in this length, and the sign lands in
				// the highest enabled slot. For example, -5 has length 2, so tens shows "-" and
				// units shows "5".
				size = Global.DogsLeft.ToString().Length;

				// Exactly one of these checks matches for lengths 1 to 15. A longer value matches
				// none, so the flags and indices from the previous refresh are used again.
				if (size == 1)
				{
					Units();
				}

				if (size == 2)
				{
					Tens();
				}

				if (size == 3)
				{
					Hundreds();
				}

				if (size == 4)
				{
					Thousands();
				}

				if (size == 5)
				{
					TenThousands();
				}

				if (size == 6)
				{
					HunThousands();
				}

				if (size == 7)
				{
					Millions();
				}

				if (size == 8)
				{
					TenMillions();
				}

				if (size == 9)
				{
					HunMillions();
				}

				if (size == 10)
				{
					Billions();
				}

				if (size == 11)
				{
					TenBillions();
				}

				if (size == 12)
				{
					HunBillions();
				}

				if (size == 13)
				{
					Trillions();
				}

				if (size == 14)
				{
					TenTrillions();
				}

				if (size == 15)
				{
					HunTrillions();
				}

				// Each place either takes its single character at the recorded index or is set to
				// empty. Example: DogsLeft 347 gives size 3, and Hundreds sets hunStart 0,
				// tensStart 1 and unitsStart 2. The slots then read "3", "4" and "7", and every
				// higher slot becomes empty.
				if (isUnit)
				{
					 place_units.c = Global.DogsLeft.ToString().Substring(unitsStart, 1);
				}
				else
				{
					place_units.c = "";
				}

				if (isTens)
				{
					place_tens.c = Global.DogsLeft.ToString().Substring(tensStart, 1);
				}
				else
				{
					place_tens.c = "";
				}
				
				if(isHundreds)
				{
					place_hundreds.c = Global.DogsLeft.ToString().Substring(hunStart, 1);
				}
				else
				{
					place_hundreds.c = "";
				}
				
				if(isThousands)
				{
					place_thousands.c = Global.DogsLeft.ToString().Substring(thouStart, 1);
				}
				else
				{
					place_thousands.c = "";
				}

				if(isTenThousands)
				{
					place_tenThousands.c = Global.DogsLeft.ToString().Substring(tenThouStart, 1);
				}
				else
				{
					place_tenThousands.c = "";
				}
				
				if(isHunThousands)
				{
					place_hunThousands.c = Global.DogsLeft.ToString().Substring(hunThouStart, 1);
				}
				else
				{
					place_hunThousands.c = "";
				}

				// From here up the same pattern repeats: a slot is filled only once the value has
				// at least as many characters as its place number, counting units as 1.
				if(isMillions)
				{
					place_millions.c = Global.DogsLeft.ToString().Substring(millStart, 1);
				}
				else
				{
					place_millions.c = "";
				}

				if(isTenMillions)
				{
					place_tenMillions.c = Global.DogsLeft.ToString().Substring(tenMillStart, 1);
				}
				else
				{
					place_tenMillions.c = "";
				}
				
				if(isHunMillions)
				{
					place_hunMillions.c = Global.DogsLeft.ToString().Substring(hunMillStart, 1);
				}
				else
				{
					place_hunMillions.c = "";
				}

				if(isBillions)
				{
					place_billions.c = Global.DogsLeft.ToString().Substring(billStart, 1);
				}
				else
				{
					place_billions.c = "";
				}
				
				if(isTenBillions)
				{
					place_tenBillions.c = Global.DogsLeft.ToString().Substring(tenBillStart, 1);
				}
				else
				{
					place_tenBillions.c = "";
				}

				if(isHunBillions)
				{
					place_hunBillions.c = Global.DogsLeft.ToString().Substring(hunBillStart, 1);
				}
				else
				{
					place_hunBillions.c = "";
				}
				
				if(isTrillions)
				{
					place_trillions.c = Global.DogsLeft.ToString().Substring(trillStart, 1);
				}
				else
				{
					place_trillions.c = "";
				}

				if(isTenTrillions)
				{
					place_tenTrillions.c = Global.DogsLeft.ToString().Substring(tenTrillStart, 1);
				}
				else
				{
					place_tenTrillions.c = "";
				}

				// Hundred-trillions, the leftmost slot, is filled only by a 15-character value,
				// reading index 0.
				if(isHunTrillions)
				{
					place_hunTrillions.c = Global.DogsLeft.ToString().Substring(hunTrillStart, 1);
				}
				else
				{
					place_hunTrillions.c = "";
				}

				// Recorded only after every slot is written, so later frames skip rendering until
				// the count changes again.
				holdingNumber = Global.DogsLeft;
			}
		}

		/// <summary>
		/// One character: only units is shown, reading index 0. All fourteen higher places are
		/// switched off, so going from 10 to 9 blanks the tens slot.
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
		}

		/// <summary>
		/// Two characters, e.g. 42: tens reads index 0 ("4") and units reads index 1 ("2").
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
		}
		/// <summary>
		/// Three characters: hundreds, tens and units read indices 0, 1 and 2; everything above is
		/// turned off.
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
		}

		/// <summary>
		/// Example: 1024 turns on four places; thousands reads "1", hundreds "0", tens "2" and
		/// units "4".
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
		}

		/// <summary>
		/// Five characters; each start is 4 minus the place number, with units at place 0.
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
		/// Six characters: the lowest six places are on, and units reads the last index, 5.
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
		/// Seven characters, e.g. 1000000: millions reads index 0 ("1") and units reads index 6.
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
		/// Eight characters: start indices run from 7 at units down to 0 at ten-millions.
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
		/// Nine characters: hundred-millions reads the first character, and billions and above stay
		/// off.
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
		/// Ten characters: billions, the tenth place, reads index 0 and units reads index 9.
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
		/// Eleven characters: indices run from 10 at units down to 0 at ten-billions.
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
		/// Twelve characters: hundred-billions reads index 0; trillions and above stay off.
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
		/// Thirteen characters: trillions reads index 0, leaving only the two highest places off.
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
		/// Fourteen characters: only hundred-trillions stays off.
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
		/// Fifteen characters fill every slot, so this setter turns no flag off; it is the longest
		/// value the fifteen slots can show.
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
