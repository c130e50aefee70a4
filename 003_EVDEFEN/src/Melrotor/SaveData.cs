/*
 * Holds every value that goes into a save file; the save code reads and writes it field by field.
 * Besides the game state it carries a timestamp and three seeds that are filled at save time. It
 * also keeps an identity Guid twice: as realGuid and as four ints in guidParts, the form written
 * to and read from the file. SetGuid fills both forms, and GetGuid rebuilds realGuid from
 * guidParts while realGuid is still empty, which is how a Guid read from a file becomes visible.
 */
using System;

namespace Melrotor
{
	public class SaveData
	{
        public long timeStamp;
        public int[] guidParts;

        public int seed1;
        public int seed2;
        public int seed3;

        public bool FaceBookLiked;
        public int MechanicalScrap;
        public int ElectricalScrap;
        public int ActiveLevel;
        public int CurrentSanity;
        public int Score;
        public int PlayerLevel;
        public int DifficultyLevel;
        public int DifficultyLevelReached;
        public bool GamePassed;
        public int MaxHealth;
        public int MaxAmmo;
        public bool ArmorEquipped;
        public bool LaserEquipped;
        public bool RadarEquipped;
        public bool ScrapeXEquipped;
        public bool FrameEquipped;
        public bool StorageEquipped;
        public int LeftWeaponType;
        public int RightWeaponType;
        public int CurrentAmmo;
        public int PreviousPlayerLevel;
        public int PreviousPlayerLevelText;
        public bool ShowScrapGuide;
        public bool FreePlaceholder01;
        public bool ShowStrafingTutorial;
        public int CurrentHealth;
        public int StartingHealth;
        public int StartingAmmo;
        public int StartingSanity;
        public bool IsMusicEnabled;
        public int MaskValue;
        public bool ConsoleControls;
        public bool ShowGontrolGUI;
        public int BoughtMechScrapAmount;
        public int BoughtElecScrapAmount;

        public int[] StoryLevelReached;
        public int[] InventoryItemType;
        public int[] InventoryItemLevel;
        public int[] Scores;

        /// <summary>
        /// Set false when saving or loading starts and true once the array has been fully built or
        /// read.
        /// </summary>
        public bool LoadedSuccessfully;

        private Guid realGuid;

        public SaveData(Guid guid)
        {
            guidParts = new int[4];

            // These sizes fix how many entries SetData reads for each array, whatever length the
            // file records.
            StoryLevelReached    = new  int[6];
            InventoryItemType  = new  int[12];
            InventoryItemLevel = new int[12];
            Scores = new int[4];

            SetGuid(guid);
        }

        public bool HasGuid()
        {
            // Checks only realGuid, so after a load it stays false until GetGuid has rebuilt the
            // Guid from guidParts.
            return realGuid != Guid.Empty;
        }

        public System.Guid GetGuid()
        { 
            if (realGuid == Guid.Empty)
                fillGuid();

            return realGuid;        
        }

        public void SetGuid(Guid guid)
        {
           realGuid = guid;

           // The 16 bytes are consumed in order, four per part, with j stepping by pre-increment
           // from -1.
           byte[] ba = realGuid.ToByteArray();

            //pack the Guid into 4 integers
            int j = -1;
            for (int i = 0; i < 4; i++)
            {
                //lower 16 bits
                this.guidParts[i]  = ((int)ba[ j = j+1]);
                this.guidParts[i] |= ((int)ba[ j = j+1]) << 8;
                this.guidParts[i] &= 0xFFFF;

                //upper 16 bits
                this.guidParts[i] |= ((int)ba[ j = j+1]) << 16;
                this.guidParts[i] |= ((int)ba[ j = j+1]) << 24;
                this.guidParts[i] &= 0xFFFF;
            }           
        }

        private void fillGuid()
        {
            // A fresh array is all zeros, so the |= below act as plain assignment; byte 4i+k takes
            // bits 8k to 8k+7 of guidParts[i].
            byte[] ba = new byte[16];

            int j = -1;
            for (int i = 0; i < 4; i++)
            {
                //lower 16 bits
                ba[j= j+1] |= (byte) (this.guidParts[i]        &0xFF);
                ba[j= j+1] |= (byte)((this.guidParts[i] >> 8)  &0xFF);

                //upper 16 bits
                ba[j= j+1] |= (byte)((this.guidParts[i] >> 16) &0xFF);
                ba[j= j+1] |= (byte)((this.guidParts[i] >> 24) &0xFF);
            }
            realGuid = new Guid(ba);
        }

	}
}
