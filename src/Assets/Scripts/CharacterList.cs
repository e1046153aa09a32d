/*
 * Builds a fixed roster of Character records for the set chosen by the constructor argument,
 * taking each StopPoint from a row of the given ExcelData. Sets 1 to 4 hold eight entries each
 * that walk the data rows in blocks of eight. Sets 5 and 6 hold one entry each. Set 0 gathers the
 * entries of sets 1 to 5 in order, and any other value gives eight p-named entries. All filling
 * happens in the constructor, and callers read list afterward.
 */
using UnityEngine;
using System.Collections.Generic;

// キャラクター情報 復数格納用
public class CharacterList
{
	/// <summary>
	/// The constructor only appends to this list, giving 8, 1 or 33 entries depending on the set;
	/// each case notes which data row each slot reads.
	/// </summary>
	public List<Character> list = new List<Character>();

	/// <summary>
	/// input selects the set, and data must hold enough rows for it: set 4 reads up to row 31, set
	/// 0 up to row 32 and set 6 reads row 33, so every case works only when data.list has at least
	/// 34 rows.
	/// </summary>
	public CharacterList(int input, ExcelData data)
	{
		// Cases 1 to 4 share the same eight-slot shape with different names, stats and rows; the
		// stats mostly rise from set to set, for example set 1's top brake is 150 and set 4's is
		// 230.
		switch(input)
		{
		// Set 1: slots 0 to 7 read data rows 0 to 7 one to one.
		case 1:
			// All eight Character objects are created before any field is set, because the
			// assignments below index list directly and need those slots to exist.
			for(int i = 0; i < 8; i++){list.Add (new Character());}

			// Slot 0 is e1 with brake 100, speed 100 and luck 80; the same values reappear as slot
			// 0 of set 0.
			list[0].name = "e1";
			list[0].brake = 100;
			list[0].speed = 100;
			list[0].luck = 80;
			list[0].BomColor = 1;
			// Each block sets name, the three stats, BomColor and StopPoint in the same order;
			// BomColor takes values from 1 to 5 across all sets.
			list[0].StopPoint = data.list[0].list;

			list[1].name = "e2";
			list[1].brake = 90;
			list[1].speed = 100;
			list[1].luck = 80;
			list[1].BomColor = 2;
			list[1].StopPoint = data.list[1].list;
					
			list[2].name = "e3";
			list[2].brake = 80;
			list[2].speed = 120;
			list[2].luck = 100;
			list[2].BomColor = 4;
			list[2].StopPoint = data.list[2].list;
					
			list[3].name = "e10";
			list[3].brake = 110;
			list[3].speed = 110;
			list[3].luck = 100;
			list[3].BomColor = 3;
			list[3].StopPoint = data.list[3].list;

			list[4].name = "e7";
			list[4].brake = 80;
			list[4].speed = 120;
			list[4].luck = 120;
			list[4].BomColor = 2;
			list[4].StopPoint = data.list[4].list;

			list[5].name = "e6";
			list[5].brake = 120;
			list[5].speed = 120;
			list[5].luck = 110;
			list[5].BomColor = 2;
			list[5].StopPoint = data.list[5].list;

			list[6].name = "e17";
			list[6].brake = 100;
			list[6].speed = 140;
			list[6].luck = 90;
			list[6].BomColor = 5;
			list[6].StopPoint = data.list[6].list;

			list[7].name = "e5";
			list[7].brake = 150;
			list[7].speed = 120;
			list[7].luck = 120;
			list[7].BomColor = 1;
			list[7].StopPoint = data.list[7].list;
			break;
			
		// Set 2: slot i reads row 8 + i, so slot 0 reads row 8 and slot 7 reads row 15.
		case 2:
			for(int i = 0; i < 8; i++){list.Add (new Character());}
			
			list[0].name = "e8";
			list[0].brake = 100;
			list[0].speed = 120;
			list[0].luck = 100;
			list[0].BomColor = 2;
			list[0].StopPoint = data.list[8].list;

			list[1].name = "e16";
			list[1].brake = 130;
			list[1].speed = 110;
			list[1].luck = 100;
			list[1].BomColor = 2;
			list[1].StopPoint = data.list[9].list;

			list[2].name = "e12";
			list[2].brake = 130;
			list[2].speed = 130;
			list[2].luck = 120;
			list[2].BomColor = 5;
			list[2].StopPoint = data.list[10].list;

			list[3].name = "e21";
			list[3].brake = 140;
			list[3].speed = 120;
			list[3].luck = 150;
			list[3].BomColor = 2;
			list[3].StopPoint = data.list[11].list;

			list[4].name = "e11";
			list[4].brake = 80;
			list[4].speed = 160;
			list[4].luck = 130;
			list[4].BomColor = 1;
			list[4].StopPoint = data.list[12].list;

			list[5].name = "e15";
			list[5].brake = 140;
			list[5].speed = 150;
			list[5].luck = 140;
			list[5].BomColor = 2;
			list[5].StopPoint = data.list[13].list;
					
			list[6].name = "e18";
			list[6].brake = 170;
			list[6].speed = 80;
			list[6].luck = 180;
			list[6].BomColor = 2;
			list[6].StopPoint = data.list[14].list;

			list[7].name = "e27";
			list[7].brake = 180;
			list[7].speed = 150;
			list[7].luck = 170;
			list[7].BomColor = 2;
			list[7].StopPoint = data.list[15].list;
			break;

		// Set 3: slot i reads row 16 + i; for example slot 4 (e30) reads row 20.
		case 3:
			for(int i = 0; i < 8; i++){list.Add (new Character());}
		
			list[0].name = "e19";
			list[0].brake = 130;
			list[0].speed = 120;
			list[0].luck = 120;
			list[0].BomColor = 2;
			list[0].StopPoint = data.list[16].list;

			list[1].name = "e13";
			list[1].brake = 120;
			list[1].speed = 160;
			list[1].luck = 110;
			list[1].BomColor = 2;
			list[1].StopPoint = data.list[17].list;

			list[2].name = "e14";
			list[2].brake = 140;
			list[2].speed = 90;
			list[2].luck = 160;
			list[2].BomColor = 3;
			list[2].StopPoint = data.list[18].list;
					
			list[3].name = "e20";
			list[3].brake = 150;
			list[3].speed = 110;
			list[3].luck = 100;
			list[3].BomColor = 1;
			list[3].StopPoint = data.list[19].list;

			list[4].name = "e30";
			list[4].brake = 160;
			list[4].speed = 160;
			list[4].luck = 100;
			list[4].BomColor = 2;
			list[4].StopPoint = data.list[20].list;

			list[5].name = "e28";
			list[5].brake = 180;
			list[5].speed = 180;
			list[5].luck = 90;
			list[5].BomColor = 1;
			list[5].StopPoint = data.list[21].list;

			list[6].name = "e31";
			list[6].brake = 150;
			list[6].speed = 190;
			list[6].luck = 190;
			list[6].BomColor = 2;
			list[6].StopPoint = data.list[22].list;

			list[7].name = "e26";
			list[7].brake = 200;
			list[7].speed = 180;
			list[7].luck = 150;
			list[7].BomColor = 2;
			list[7].StopPoint = data.list[23].list;
			break;
			
		// Set 4: slot i reads row 24 + i, ending at row 31 for e29. Across sets 1 to 4 the row is
		// 8 × (set − 1) + slot; set 3, slot 2 gives 8 × 2 + 2 = 18, which is e14's row.
		case 4:
			for(int i = 0; i < 8; i++){list.Add (new Character());}
		
			list[0].name = "e4";
			list[0].brake = 150;
			list[0].speed = 100;
			list[0].luck = 130;
			list[0].BomColor = 5;
			list[0].StopPoint = data.list[24].list;

			list[1].name = "e9";
			list[1].brake = 190;
			list[1].speed = 90;
			list[1].luck = 140;
			list[1].BomColor = 4;
			list[1].StopPoint = data.list[25].list;

			list[2].name = "e22";
			list[2].brake = 140;
			list[2].speed = 210;
			list[2].luck = 160;
			list[2].BomColor = 2;
			list[2].StopPoint = data.list[26].list;

			list[3].name = "e24";
			list[3].brake = 180;
			list[3].speed = 190;
			list[3].luck = 160;
			list[3].BomColor = 2;
			list[3].StopPoint = data.list[27].list;

			list[4].name = "e23";
			list[4].brake = 190;
			list[4].speed = 200;
			list[4].luck = 190;
			list[4].BomColor = 1;
			list[4].StopPoint = data.list[28].list;

			list[5].name = "e25";
			list[5].brake = 210;
			list[5].speed = 180;
			list[5].luck = 200;
			list[5].BomColor = 2;
			list[5].StopPoint = data.list[29].list;

			list[6].name = "e32";
			list[6].brake = 200;
			list[6].speed = 210;
			list[6].luck = 190;
			list[6].BomColor = 1;
			list[6].StopPoint = data.list[30].list;

			list[7].name = "e29";
			list[7].brake = 230;
			list[7].speed = 220;
			list[7].luck = 200;
			list[7].BomColor = 5;
			// e29 is the strongest of the eight-entry sets, with brake 230, speed 220 and luck
			// 200, all below the 255 of sets 5 and 6.
			list[7].StopPoint = data.list[31].list;
			break;
			
		// Set 5 is the single record e33, with brake, speed and luck all 255 and StopPoint from
		// row 32.
		case 5:
			// Unlike the other cases, Add runs once without a loop, so list[0] is the only valid
			// index.
			list.Add(new Character());
			list[0].name = "e33";
			list[0].brake = 255;
			list[0].speed = 255;
			list[0].luck = 255;
			list[0].BomColor = 2;
			list[0].StopPoint = data.list[32].list;
			break;
			
		// Set 6 has the same stats as set 5 but is named e34 and reads row 33, a row no other case
		// reads.
		case 6:
			list.Add(new Character());
			list[0].name = "e34";
			list[0].brake = 255;
			list[0].speed = 255;
			list[0].luck = 255;
			list[0].BomColor = 2;
			list[0].StopPoint = data.list[33].list;
			break;
			
		// Set 0 joins sets 1 to 5: slot i reads row i and copies the stats of the matching entry
		// above. Slot 10 equals set 2's slot 2 (e12), and slot 32 equals set 5's e33; e34 is not
		// included.
		case 0:
			// i <= 32 creates 33 entries, indices 0 to 32, one for each row from 0 through 32.
			for(int i = 0; i <= 32; i++){list.Add (new Character());}

			list[0].name = "e1";
			list[0].brake = 100;
			list[0].speed = 100;
			list[0].luck = 80;
			list[0].BomColor = 1;
			list[0].StopPoint = data.list[0].list;
			
			list[0].name = "e1";
			list[0].brake = 100;
			list[0].speed = 100;
			list[0].luck = 80;
			list[0].BomColor = 1;
			list[0].StopPoint = data.list[0].list;
			
			list[1].name = "e2";
			list[1].brake = 90;
			list[1].speed = 100;
			list[1].luck = 80;
			list[1].BomColor = 2;
			list[1].StopPoint = data.list[1].list;
			
			list[2].name = "e3";
			list[2].brake = 80;
			list[2].speed = 120;
			list[2].luck = 100;
			list[2].BomColor = 4;
			list[2].StopPoint = data.list[2].list;
			
			list[3].name = "e10";
			list[3].brake = 110;
			list[3].speed = 110;
			list[3].luck = 100;
			list[3].BomColor = 3;
			list[3].StopPoint = data.list[3].list;
			
			list[4].name = "e7";
			list[4].brake = 80;
			list[4].speed = 120;
			list[4].luck = 120;
			list[4].BomColor = 2;
			list[4].StopPoint = data.list[4].list;
			
			list[5].name = "e6";
			list[5].brake = 120;
			list[5].speed = 120;
			list[5].luck = 110;
			list[5].BomColor = 2;
			list[5].StopPoint = data.list[5].list;
			
			list[6].name = "e17";
			list[6].brake = 100;
			list[6].speed = 140;
			list[6].luck = 90;
			list[6].BomColor = 5;
			list[6].StopPoint = data.list[6].list;
			
			list[7].name = "e5";
			list[7].brake = 150;
			list[7].speed = 120;
			list[7].luck = 120;
			list[7].BomColor = 1;
			list[7].StopPoint = data.list[7].list;
			
			// From slot 8 on, set 0 continues with set 2's entries, so the index into list and the
			// index into data.list stay equal.
			list[8].name = "e8";
			list[8].brake = 100;
			list[8].speed = 120;
			list[8].luck = 100;
			list[8].BomColor = 2;
			list[8].StopPoint = data.list[8].list;
			
			list[9].name = "e16";
			list[9].brake = 130;
			list[9].speed = 110;
			list[9].luck = 100;
			list[9].BomColor = 2;
			list[9].StopPoint = data.list[9].list;
			
			list[10].name = "e12";
			list[10].brake = 130;
			list[10].speed = 130;
			list[10].luck = 120;
			list[10].BomColor = 5;
			list[10].StopPoint = data.list[10].list;
			
			list[11].name = "e21";
			list[11].brake = 140;
			list[11].speed = 120;
			list[11].luck = 150;
			list[11].BomColor = 2;
			list[11].StopPoint = data.list[11].list;
			
			list[12].name = "e11";
			list[12].brake = 80;
			list[12].speed = 160;
			list[12].luck = 130;
			list[12].BomColor = 1;
			list[12].StopPoint = data.list[12].list;
			
			list[13].name = "e15";
			list[13].brake = 140;
			list[13].speed = 150;
			list[13].luck = 140;
			list[13].BomColor = 2;
			list[13].StopPoint = data.list[13].list;
			
			list[14].name = "e18";
			list[14].brake = 170;
			list[14].speed = 80;
			list[14].luck = 180;
			list[14].BomColor = 2;
			list[14].StopPoint = data.list[14].list;
			
			list[15].name = "e27";
			list[15].brake = 180;
			list[15].speed = 150;
			list[15].luck = 170;
			list[15].BomColor = 2;
			list[15].StopPoint = data.list[15].list;
			
			list[16].name = "e19";
			list[16].brake = 130;
			list[16].speed = 120;
			list[16].luck = 120;
			list[16].BomColor = 2;
			list[16].StopPoint = data.list[16].list;
			
			list[17].name = "e13";
			list[17].brake = 120;
			list[17].speed = 160;
			list[17].luck = 110;
			list[17].BomColor = 2;
			list[17].StopPoint = data.list[17].list;
			
			list[18].name = "e14";
			list[18].brake = 140;
			list[18].speed = 90;
			list[18].luck = 160;
			list[18].BomColor = 3;
			list[18].StopPoint = data.list[18].list;
			
			list[19].name = "e20";
			list[19].brake = 150;
			list[19].speed = 110;
			list[19].luck = 100;
			list[19].BomColor = 1;
			list[19].StopPoint = data.list[19].list;
			
			list[20].name = "e30";
			list[20].brake = 160;
			list[20].speed = 160;
			list[20].luck = 100;
			list[20].BomColor = 2;
			list[20].StopPoint = data.list[20].list;
			
			list[21].name = "e28";
			list[21].brake = 180;
			list[21].speed = 180;
			list[21].luck = 90;
			list[21].BomColor = 1;
			list[21].StopPoint = data.list[21].list;
			
			list[22].name = "e31";
			list[22].brake = 150;
			list[22].speed = 190;
			list[22].luck = 190;
			list[22].BomColor = 2;
			list[22].StopPoint = data.list[22].list;
			
			list[23].name = "e26";
			list[23].brake = 200;
			list[23].speed = 180;
			list[23].luck = 150;
			list[23].BomColor = 2;
			list[23].StopPoint = data.list[23].list;
			
			list[24].name = "e4";
			list[24].brake = 150;
			list[24].speed = 100;
			list[24].luck = 130;
			list[24].BomColor = 5;
			list[24].StopPoint = data.list[24].list;
			
			list[25].name = "e9";
			list[25].brake = 190;
			list[25].speed = 90;
			list[25].luck = 140;
			list[25].BomColor = 4;
			list[25].StopPoint = data.list[25].list;
			
			list[26].name = "e22";
			list[26].brake = 140;
			list[26].speed = 210;
			list[26].luck = 160;
			list[26].BomColor = 2;
			list[26].StopPoint = data.list[26].list;
			
			list[27].name = "e24";
			list[27].brake = 180;
			list[27].speed = 190;
			list[27].luck = 160;
			list[27].BomColor = 2;
			list[27].StopPoint = data.list[27].list;
			
			list[28].name = "e23";
			list[28].brake = 190;
			list[28].speed = 200;
			list[28].luck = 190;
			list[28].BomColor = 1;
			list[28].StopPoint = data.list[28].list;
			
			list[29].name = "e25";
			list[29].brake = 210;
			list[29].speed = 180;
			list[29].luck = 200;
			list[29].BomColor = 2;
			list[29].StopPoint = data.list[29].list;
			
			list[30].name = "e32";
			list[30].brake = 200;
			list[30].speed = 210;
			list[30].luck = 190;
			list[30].BomColor = 1;
			list[30].StopPoint = data.list[30].list;
			
			list[31].name = "e29";
			list[31].brake = 230;
			list[31].speed = 220;
			list[31].luck = 200;
			list[31].BomColor = 5;
			list[31].StopPoint = data.list[31].list;
			
			// The last slot, 32, is e33 and reads row 32, matching set 5.
			list[32].name = "e33";
			list[32].brake = 255;
			list[32].speed = 255;
			list[32].luck = 255;
			list[32].BomColor = 2;
			list[32].StopPoint = data.list[32].list;
			break;
			
		// Any other input, such as a negative value or one above 6, gives eight p-named records,
		// p1 to p8.
		default:
			for(int i = 0; i < 8; i++){list.Add (new Character());}
			
			// The p records all have brake and speed 90 and differ only in luck, which rises from
			// 80 for p1 to 230 for p8. C# has no octal literals, so 090 is plain 90.
			list[0].name = "p1";
			list[0].brake = 090;
			list[0].speed = 090;
			list[0].luck = 080;
			list[0].BomColor = 2;
			// Every p record takes its StopPoint from row 0, the same row as e1 in sets 1 and 0.
			list[0].StopPoint = data.list[0].list;

			list[1].name = "p2";
			list[1].brake = 090;
			list[1].speed = 090;
			list[1].luck = 100;
			list[1].BomColor = 2;
			list[1].StopPoint = data.list[0].list;
			
			list[2].name = "p3";
			list[2].brake = 090;
			list[2].speed = 090;
			list[2].luck = 120;
			list[2].BomColor = 2;
			list[2].StopPoint = data.list[0].list;
			
			list[3].name = "p4";
			list[3].brake = 090;
			list[3].speed = 090;
			list[3].luck = 150;
			list[3].BomColor = 2;
			list[3].StopPoint = data.list[0].list;

			list[4].name = "p5";
			list[4].brake = 090;
			list[4].speed = 090;
			list[4].luck = 160;
			list[4].BomColor = 2;
			list[4].StopPoint = data.list[0].list;

			list[5].name = "p6";
			list[5].brake = 090;
			list[5].speed = 090;
			list[5].luck = 200;
			list[5].BomColor = 2;
			list[5].StopPoint = data.list[0].list;

			list[6].name = "p7";
			list[6].brake = 090;
			list[6].speed = 090;
			list[6].luck = 210;
			list[6].BomColor = 2;
			list[6].StopPoint = data.list[0].list;

			list[7].name = "p8";
			list[7].brake = 090;
			list[7].speed = 090;
			list[7].luck = 230;
			list[7].BomColor = 2;
			list[7].StopPoint = data.list[0].list;
			break;
		}
	}
}
