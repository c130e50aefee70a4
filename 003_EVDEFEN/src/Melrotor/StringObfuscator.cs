/*
 * Stores a string in a binary file after an int version and an int byte count, as its UTF-8 bytes
 * each widened to a 16-bit value and offset by 127. BinaryLoad reads that layout back, subtracts
 * the offset, keeps the low eight bits and decodes the bytes as UTF-8.
 */
using System.IO;
using UnityEngine;


namespace Melrotor
{
	public static class StringObfuscator
	{
		
		const short extraShortValue = 127;
		
		
		public static void BinarySave( string fileName, string saveData, int fileVersion)
		{
			if( A.Log )
				Debug.Log( string.Format( "Save: {0}",fileName ));

			System.Text.Encoding UTF8 = new System.Text.UTF8Encoding(true /*emit BOM*/, true /*throw exception on invalid bytes*/);
      
			// GetBytes adds no byte order mark, whatever the constructor flag says.
			byte[] bytes = UTF8.GetBytes(saveData);
            short[] shortArr = new short[bytes.Length];

            int i;
			for( i=0; i< shortArr.Length; i++)
                shortArr[i] = (short)bytes[i];
			
			int length = shortArr.Length;
			
			using (BinaryWriter binWriter = new BinaryWriter(File.Open(fileName, FileMode.Create)))
			{
				binWriter.Write(fileVersion);
				binWriter.Write(length);
				foreach( short sh in shortArr )
				{
					// Example: the byte 65 is written as 192; every byte from 0 to 255 fits as 127
					// to 382.
					short shortAdjust = (short)(sh + extraShortValue );
					binWriter.Write( shortAdjust ); 
				}			
				binWriter.Flush();
			}
		}
		
		public static string BinaryLoad( string fileName, int fileVersion)
		{
			
			if( A.Log )
				Debug.Log( string.Format( "Load: {0})", fileName ));
			
			
			int loadedVersion;
			short[] arr;
			
			using (BinaryReader binReader = new BinaryReader(File.Open(fileName, FileMode.Open)))
			{
				loadedVersion = binReader.ReadInt32();
				int length    = binReader.ReadInt32();
				
				arr           = new short[length];
				for( int i=0; i< arr.Length; i++)
				{
					short sh = binReader.ReadInt16();
					arr[i] = (short)(sh-extraShortValue);
				}
			}
			
			byte[] bytes = new byte[arr.Length];
			for(int i=0; i< bytes.Length; i++)
				bytes[i] = (byte)(arr[i] & 0xFF);
			
			System.Text.Encoding UTF8 = new System.Text.UTF8Encoding(true /*emit BOM*/, true /*throw exception on invalid bytes*/);
			// Invalid UTF-8 throws here, because the encoding was created to throw on invalid
			// bytes.
			string result = UTF8.GetString( bytes );
			
			return result;
		}
		
	}
}
