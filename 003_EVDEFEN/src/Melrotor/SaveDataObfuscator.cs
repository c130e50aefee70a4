/*
 * Turns a SaveData into the int array stored in the save file, and back again. GetData stamps a
 * new timestamp and three random seeds, then appends every field in one fixed order with random
 * filler entries between some of them. It prefixes each array with its length, ends with the total
 * entry count and passes the list to MangleArray. SetData runs UnmangleArray and walks the same
 * order with a running index, reading fields that later file versions added only when the file's
 * version is high enough. Both sides must change together: an entry added, removed or moved on one
 * side shifts every later field on the other.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


namespace Melrotor
{
	public static class SaveDataObfuscator
	{	

        /// <summary>
        /// One shared generator supplies the seeds and the filler entries for every save.
        /// </summary>
        private static System.Random randomSeeder = new System.Random();

		public static int[] GetData(SaveData saveData, int fileVersion)
		{
			// Set false here and true only after mangling, so an exception while building leaves
			// it false.
			saveData.LoadedSuccessfully = false;

            // push in variable data that only changes when we call it

            saveData.timeStamp = System.DateTime.Now.Ticks;

            // Next(0xffff) gives 0 to 65534. New seeds on each save change the key slots
            // MangleArray writes even when no field has changed.
            saveData.seed1 = randomSeeder.Next(0xffff);
            saveData.seed2 = randomSeeder.Next(0xffff);
            saveData.seed3 = randomSeeder.Next(0xffff);

            // "encrypt" and fill the array

            List<int> data = new List<int>();

            //the long is split into 16-bit pieces, so each fits into a positive int32
            data.Add(FromInt((int)(saveData.timeStamp & 0xFFFF)));
            // Example: ticks 0x0008D123456789AB are stored as 0x89AB, 0x4567, 0xD123 and 0x0008,
            // low part first.
            data.Add(FromInt((int)((saveData.timeStamp >> 16) & 0xFFFF)));
            data.Add(FromInt((int)((saveData.timeStamp >> 32) & 0xFFFF)));
            data.Add(FromInt((int)((saveData.timeStamp >> 48) & 0xFFFF)));

            // SaveGame.Save passes SAVE_GAME_VERSION, which is above this threshold, so new files
            // carry the Guid parts; SetData checks the same threshold.
            if(fileVersion >= 14111801)
            {
                data.Add(saveData.guidParts[0]);
                data.Add(saveData.guidParts[1]);
                data.Add(saveData.guidParts[2]);
                data.Add(saveData.guidParts[3]);
            }

            data.Add(FromInt(saveData.seed1));
            data.Add(FromInt(saveData.seed2));
            data.Add(FromInt(saveData.seed3));

         
            data.Add(FromBool(saveData.FaceBookLiked));

            data.Add(FromInt(saveData.MechanicalScrap));
            data.Add(FromInt(saveData.ElectricalScrap));
            data.Add(FromInt(saveData.ActiveLevel));
            data.Add(FromInt(saveData.CurrentSanity));
            data.Add(FromInt(saveData.Score));
            data.Add(FromInt(saveData.PlayerLevel));
            data.Add(FromInt(saveData.DifficultyLevel));
            data.Add(FromInt(saveData.DifficultyLevelReached));
            data.Add(FromBool(saveData.GamePassed));

            //random value, that does nothing but affecting the mangled data somewhat
            data.Add(FromInt(randomSeeder.Next(0x100)));
            // Each filler lies in 0 to 255, and SetData reads and drops both at the same
            // positions.
            data.Add(FromInt(randomSeeder.Next(0x100)));

            data.Add(FromInt(saveData.MaxHealth));
            data.Add(FromInt(saveData.MaxAmmo));

            //random value, that does nothing but affecting the mangled data somewhat
            data.Add(FromBool(randomSeeder.Next(2) == 1));
            data.Add(FromBool(saveData.ArmorEquipped));

            //random value, that does nothing but affecting the mangled data somewhat
            data.Add(FromBool(randomSeeder.Next(2) == 1));
            data.Add(FromBool(saveData.LaserEquipped));

            //random value, that does nothing but affecting the mangled data somewhat
            data.Add(FromBool(randomSeeder.Next(2) == 1));
            data.Add(FromBool(saveData.RadarEquipped));

            //random value, that does nothing but affecting the mangled data somewhat
            data.Add(FromBool(randomSeeder.Next(2) == 1));
            data.Add(FromBool(saveData.ScrapeXEquipped));

            //random value, that does nothing but affecting the mangled data somewhat
            data.Add(FromBool(randomSeeder.Next(2) == 1));
            data.Add(FromBool(saveData.FrameEquipped));

            //random value, that does nothing but affecting the mangled data somewhat
            data.Add(FromBool(randomSeeder.Next(2) == 1));
            data.Add(FromBool(saveData.StorageEquipped));

            data.Add(FromInt(saveData.LeftWeaponType));
            data.Add(FromInt(saveData.RightWeaponType));
            data.Add(FromInt(saveData.CurrentAmmo));

            data.Add(FromInt(saveData.PreviousPlayerLevel));
            data.Add(FromInt(saveData.PreviousPlayerLevelText));
            data.Add(FromBool(saveData.ShowScrapGuide));
            data.Add(FromBool(saveData.FreePlaceholder01));
            data.Add(FromBool(saveData.ShowStrafingTutorial));

            data.Add(FromInt(saveData.CurrentHealth));
            data.Add(FromInt(saveData.StartingHealth));
            data.Add(FromInt(saveData.StartingAmmo));
            data.Add(FromInt(saveData.StartingSanity));

            data.Add(FromBool(saveData.IsMusicEnabled));

            data.Add(FromInt(saveData.MaskValue));

            //version 14051301
            data.Add(FromBool(saveData.ConsoleControls));

            //version 14082201
            data.Add(FromBool(saveData.ShowGontrolGUI));

            //version 14102401
            data.Add(FromInt(saveData.BoughtMechScrapAmount));
            data.Add(FromInt(saveData.BoughtElecScrapAmount));

            // Each array is stored as a raw count entry followed by its elements.
            data.Add(saveData.StoryLevelReached.Length);
            foreach (int num in saveData.StoryLevelReached)
                data.Add(FromInt(num));

            data.Add(saveData.InventoryItemType.Length);
			foreach(int num in saveData.InventoryItemType )
				data.Add( FromInt(num) );
			
			data.Add(saveData.InventoryItemLevel.Length);
			foreach(int num in saveData.InventoryItemLevel )
				data.Add( FromInt(num) );

            //version 15010801
            data.Add(saveData.Scores.Length);
            foreach (int num in saveData.Scores)
                data.Add(FromInt(num));


            // add an integer with total array length - +1, becuase we add one item to the array(itself!)
            data.Add(FromInt(data.Count+1));

			// With the default array sizes and a version at or above 14111801, 93 entries precede
			// the count, so it stores 94 and MangleArray returns 188 ints. SetData never reads
			// this last entry.
			int[] mangleArray = MangleArray(saveData, data.ToArray(), fileVersion );
			saveData.LoadedSuccessfully = true;
			return mangleArray;
		}
		
		
		public static void SetData(int[] data, int fileVersion, SaveData saveData)
		{
			// Files at the current version skip these checks. Others are accepted only between
			// 14010903 and SAVE_GAME_VERSION, and a rejected file returns with saveData untouched,
			// LoadedSuccessfully included.
			if( fileVersion != SaveGame.SAVE_GAME_VERSION )
			{
				if( fileVersion < 14010903 )
					return;

				if( fileVersion > SaveGame.SAVE_GAME_VERSION )
					return;

				if( A.Log )
					Debug.LogWarning( string.Format( "Savegame UPGRADE from {0} -> {1}", fileVersion, SaveGame.SAVE_GAME_VERSION ) );
			}
			
			saveData.LoadedSuccessfully = false;

			data = UnmangleArray(data, fileVersion);
	
			
			// Starts at -1 because every read uses data[++i], so the first read takes entry 0.
			int i = -1;

            // Masking each part to 16 bits and shifting it into a long reverses the split made in
            // GetData.
            saveData.timeStamp  = (ToInt(data[++i]) & 0xFFFF);
            saveData.timeStamp |= (ToInt(data[++i]) & 0xFFFFL) << 16;
            saveData.timeStamp |= (ToInt(data[++i]) & 0xFFFFL) << 32;
            saveData.timeStamp |= (ToInt(data[++i]) & 0xFFFFL) << 48;

            if (fileVersion >= 14111801)
            {
                saveData.guidParts[0] = ToInt(data[++i]);
                saveData.guidParts[1] = ToInt(data[++i]);
                saveData.guidParts[2] = ToInt(data[++i]);
                saveData.guidParts[3] = ToInt(data[++i]);
            }

            saveData.seed1 = ToInt(data[++i]);
            saveData.seed2 = ToInt(data[++i]);
            saveData.seed3 = ToInt(data[++i]);

            saveData.FaceBookLiked = ToBool(data[++i]);

            saveData.MechanicalScrap = ToInt(data[++i]);
            saveData.ElectricalScrap = ToInt(data[++i]);
            saveData.ActiveLevel = ToInt(data[++i]);
            saveData.CurrentSanity = ToInt(data[++i]);
            saveData.Score = ToInt(data[++i]);
            saveData.PlayerLevel = ToInt(data[++i]);
            saveData.DifficultyLevel = ToInt(data[++i]);
            saveData.DifficultyLevelReached = ToInt(data[++i]);
            saveData.GamePassed = ToBool(data[++i]);

            //random values, skipped
            ToInt(data[++i]);
            ToInt(data[++i]);

            saveData.MaxHealth = ToInt(data[++i]);
            saveData.MaxAmmo = ToInt(data[++i]);

            // Each unnamed read here drops a random filler that was written just before the
            // equipment flag that follows it.
            ToBool(data[++i]);
            saveData.ArmorEquipped = ToBool(data[++i]);

            ToBool(data[++i]);
            saveData.LaserEquipped = ToBool(data[++i]);

            ToBool(data[++i]);
            saveData.RadarEquipped = ToBool(data[++i]);

            ToBool(data[++i]);
            saveData.ScrapeXEquipped = ToBool(data[++i]);

            ToBool(data[++i]);
            saveData.FrameEquipped = ToBool(data[++i]);

            ToBool(data[++i]);
            saveData.StorageEquipped = ToBool(data[++i]);

            saveData.LeftWeaponType = ToInt(data[++i]);
            saveData.RightWeaponType = ToInt(data[++i]);
            saveData.CurrentAmmo = ToInt(data[++i]);

            saveData.PreviousPlayerLevel = ToInt(data[++i]);
            saveData.PreviousPlayerLevelText = ToInt(data[++i]);
            saveData.ShowScrapGuide = ToBool(data[++i]);
            saveData.FreePlaceholder01 = ToBool(data[++i]);
            saveData.ShowStrafingTutorial = ToBool(data[++i]);

            // Each version gate below skips fields that older files do not contain, leaving
            // whatever value saveData already holds.
            if (fileVersion >= 14010904)
            {
                saveData.CurrentHealth = ToInt(data[++i]);
                saveData.StartingHealth = ToInt(data[++i]);
                saveData.StartingAmmo = ToInt(data[++i]);
                saveData.StartingSanity = ToInt(data[++i]);
            }

            if (fileVersion >= 14011301)
                saveData.IsMusicEnabled = ToBool(data[++i]);

            if (fileVersion >= 14021601)
                saveData.MaskValue = ToInt(data[++i]);

            if (fileVersion >= 14051301)
                saveData.ConsoleControls = ToBool(data[++i]);

            if (fileVersion >= 14082201)
                saveData.ShowGontrolGUI = ToBool(data[++i]);

            if (fileVersion >= 14102401)
            {
                saveData.BoughtMechScrapAmount = ToInt(data[++i]);
                saveData.BoughtElecScrapAmount = ToInt(data[++i]);
            }

            // Files of exactly version 14010903 pass none of the gates above, and the index is
            // moved past seven entries before the arrays.
            if (fileVersion == 14010903)
                i += 7;

            // The stored length is read only to advance the index. The loop count comes from the
            // array sized in the SaveData constructor, so a file with fewer entries runs past the
            // end and throws, leaving LoadedSuccessfully false.
            int length = ToInt(data[++i]);
            for (int n = 0; n < saveData.StoryLevelReached.Length; n++)
                saveData.StoryLevelReached[n] = ToInt(data[++i]);

            length = ToInt(data[++i]);
            for (int n = 0; n < saveData.InventoryItemType.Length; n++)
                saveData.InventoryItemType[n] = ToInt(data[++i]);

            length = ToInt(data[++i]);
            for (int n = 0; n < saveData.InventoryItemLevel.Length; n++)
                saveData.InventoryItemLevel[n] = ToInt(data[++i]);

            // Files before 15010801 leave Scores as it was.
            if (fileVersion >= 15010801)
            {
                length = ToInt(data[++i]);
                for (int n = 0; n < saveData.Scores.Length; n++)
                    saveData.Scores[n] = ToInt(data[++i]);
            }

            saveData.LoadedSuccessfully = true;
		}

        /// <summary>
        /// FromInt and ToInt pass values through unchanged; all encoding happens in MangleArray and
        /// UnmangleArray.
        /// </summary>
        private static int FromInt(int value)
        {
            return value;
        }

        private static int ToInt(int value)
        {
            return value;
        }

        /// <summary>
        /// Booleans become 1 or 0, and ToBool treats any non-zero value as true.
        /// </summary>
        private static int FromBool(bool value)
        {
            return value ? 1 : 0;
        }

        private static bool ToBool(int value)
        {
            return value != 0;
        }

        /// <summary>
        /// Writes each entry as a pair of slots: value then key at even positions, key then value
        /// at odd ones. Positive values get their position added, -1 and 0 become tagged markers,
        /// and negative values are stored unchanged with themselves as key. Example: 10 at position
        /// 3 is stored as 13 in slot 7, with its key in slot 6.
        /// </summary>
        private static int[] MangleArray(SaveData saveData, int[] data, int fileVersion)
        {
            int[] mangled = new int[data.Length * 2];
            int outIndex = 0;
            int valueIndex, keyIndex, value, key;
            int counter = 0;
            // Marks that no key has been chosen yet; only negative values replace it before the
            // switch.
            int noKey = unchecked((int)0x88888888);

            for (int i = 0; i < data.Length; i++)
            {
                value = data[i];
                key = noKey;

                // Example: at position 5, -1 becomes 0x7000000A and 0 becomes 0x60000002.
                if (value == -1)
                    value = 0x70000000 | ((i << 1) & 0xFFFFFF);
                else if (value == 0)
                    value = 0x60000000 | ((i >> 1) & 0xFFFFFF);
                else if (value < 0)
                    key = value;
                else
                    value += i;

                if (key == noKey)
                {
                    // The counter advances only for entries that get a computed key, cycling
                    // through seed1, seed2, seed3 and then the output index; the key is 2 plus the
                    // value times that factor.
                    switch (++counter % 4)
                    {
                        case 0:
                            key = 2 + value * outIndex;
                            break;
                        case 1:
                            key = 2 + value * saveData.seed1;
                            break;
                        case 2:
                            key = 2 + value * saveData.seed2;
                            break;
                        case 3:
                            key = 2 + value * saveData.seed3;
                            break;
                    }
                }

                if (i % 2 == 0)
                {
                    valueIndex = outIndex;
                    keyIndex = outIndex + 1;
                }
                else
                {
                    valueIndex = outIndex + 1;
                    keyIndex = outIndex;
                }

                mangled[valueIndex] = value;
                mangled[keyIndex] = key;
                outIndex += 2;
            }
            return mangled;
        }

        /// <summary>
        /// Reads each pair with the same parity rule as MangleArray to find the value slot, and
        /// recovers the entry from that slot and its position alone. Example: slots 6 and 7 hold
        /// entry 3, whose value sits in slot 7, so 13 decodes to 10.
        /// </summary>
        private static int[] UnmangleArray(int[] mangled, int fileVersion)
        {
            // One entry per pair of slots.
            int[] data = new int[mangled.Length / 2];
            int outIndex = 0;
            int valueIndex, keyIndex, value, key;

            for (int i = 0; i < mangled.Length; i += 2)
            {
                if (outIndex % 2 == 0)
                {
                    valueIndex = i;
                    keyIndex = i + 1;
                }
                else
                {
                    valueIndex = i + 1;
                    keyIndex = i;
                }

                value = mangled[valueIndex];
                key = mangled[keyIndex];

                // A negative value is stored as it is; any other value with these tag bits,
                // including a large real value, decodes as -1 or 0.
                if (value >= 0 && (value & 0x70000000) == 0x70000000)
                    value = -1;
                else if (value >= 0 && (value & 0x60000000) == 0x60000000)
                    value = 0;
                else if (value >= 0)
                    value -= outIndex;

                data[outIndex] = value;
                outIndex++;
            }
            return data;
        }
	}
}
