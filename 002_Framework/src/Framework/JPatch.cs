/*
 * Rebuilds a file from an original and a patch stream of commands, writing to a temporary file
 * that then replaces the original; the patch file is deleted as well. Each command is _ESC
 * followed by a command byte. _EQL copies a count of original bytes, _DEL and _BKT move the read
 * position, and _MOD and _INS introduce the literal bytes that follow. Bytes under _MOD also grow
 * seekOffset, a pending skip over the original that the next _EQL, _DEL or _BKT applies. Counts
 * are read with _UfGetInt.
 */
using System.IO;
namespace Framework
{
	public static class JPatch{
		const int _BLKSZE = 4 * 1024;
		const byte _ESC = 0xa7;
		const byte _MOD = 0xa6;
		const byte _INS = 0xa5;
		const byte _DEL = 0xa4;
		const byte _EQL = 0xa3;
		const byte _BKT = 0xa2;
		const int _EOF = (-1);
		const int _SEEK_CUR = 1;

		public static void Patch(string origin_file,string patch_file)
		{
			var temp_file = AssetManagerImp.InnerBundlePath + "temp";
			FileStream lp_fpFIN = File.Open(origin_file, FileMode.Open);
			FileStream lp_fpPFIL = File.Open(patch_file, FileMode.Open);
			FileStream lp_fpFOUT = File.Open(temp_file, FileMode.Create);

			int il_ch;
			long ll_cnt;
			long seekOffset = (long)0;
			bool seekedOut = false;
			// Set when _ESC is followed by a byte that is not a command, so that byte is written
			// with its preceding _ESC kept.
			bool lastCmdEscape = false;

			byte[] data = new byte[_BLKSZE];

			// Literal bytes before the first command are dropped, because the data switch has no
			// case for _ESC.
			int cmd = _ESC;
			while ((il_ch = _Getc(lp_fpPFIL)) != _EOF)
			{
				if (il_ch == _ESC)
				{
					/* handle escapes */

					il_ch = _Getc(lp_fpPFIL);

					switch (il_ch)
					{
					case _MOD:
						cmd = _MOD;
						seekedOut = true;
						break;

					case _INS:
						cmd = _INS;
						seekedOut = true;
						break;

					case _DEL:
						cmd = _DEL;
						ll_cnt = _UfGetInt(lp_fpPFIL);

						// Skips the deleted count plus the pending skip left by _MOD bytes.
						if (_Fseek(lp_fpFIN, ll_cnt + seekOffset, _SEEK_CUR) != (long)0)
						{
							UnityEngine.Debug.LogError("Could not position on original file");
						}

						seekOffset = (long)0;
						seekedOut = true;
						break;

					case _EQL:
						 cmd = _EQL;
						ll_cnt = _UfGetInt(lp_fpPFIL);

						/* process the delayed seek */
						if (seekOffset > 0)
						{
							if (_Fseek(lp_fpFIN, seekOffset, _SEEK_CUR) != (long)0)
							{
							}
							seekOffset = (long)0;
						}

						// Copies in blocks of _BLKSZE bytes; for example, a count of 9000 copies
						// 4096, then 4096, then 808.
						while (ll_cnt > _BLKSZE)
						{
							if (_Fread(data, (long)0, _BLKSZE, lp_fpFIN) != _BLKSZE)
							{
							}
							if (_Fwrite(data, (long)0, _BLKSZE, lp_fpFOUT) != _BLKSZE)
							{
							}
							ll_cnt -= _BLKSZE;
						}

						if (ll_cnt > 0)
						{
							if (_Fread(data, (long)0, ll_cnt, lp_fpFIN) != ll_cnt)
							{
							}
							if (_Fwrite(data, (long)0, ll_cnt, lp_fpFOUT) != ll_cnt)
							{
							}
						}
						seekedOut = true;
						break;

					case _BKT:
						cmd = _BKT;
						ll_cnt = _UfGetInt(lp_fpPFIL);

						// Moves back by the count, offset by the pending skip.
						if (_Fseek(lp_fpFIN, seekOffset - ll_cnt, _SEEK_CUR) != (long)0)
						{
						}

						seekOffset = (long)0;
						seekedOut = true;
						break;

					// A doubled _ESC leaves seekedOut false, so a single _ESC byte is written as
					// data.
					case _ESC:
						break;

					default:
						lastCmdEscape = true;
						break;
					} /* end switch */
				} /* fi (il_ch == _ESC) */

				// Command bytes are never written; only data bytes reach the switch below.
				if (seekedOut)
				{
					seekedOut = false;
				} /* fi */
				else
				{
					switch (cmd)
					{
					case _DEL:
						break;

					case _EQL:
						break;

					case _BKT:
						break;

					// Each literal byte replaces one original byte, so seekOffset grows to skip
					// that byte later.
					case _MOD:
						if (lastCmdEscape)
						{
							_Putc(_ESC, lp_fpFOUT);
							seekOffset++;
						}

						_Putc(il_ch, lp_fpFOUT);
						seekOffset++;

						break;

					// Inserted bytes add to the output without consuming the original, so
					// seekOffset is unchanged.
					case _INS:
						if (lastCmdEscape)
						{
							_Putc(_ESC, lp_fpFOUT);
						}

						_Putc(il_ch, lp_fpFOUT);
						break;

					}
				} /* esle .. fi */
				lastCmdEscape = false;
			} /* end while */

			lp_fpFIN.Close();
			lp_fpPFIL.Close();
			lp_fpFOUT.Close();
			// The original is deleted before the move so the temporary file can take its name.
			File.Delete(origin_file);
			File.Delete(patch_file);
			File.Move(temp_file,origin_file);
		}
		/// <summary>
		/// Decodes a variable-length count. A first byte b below 0xFC means b+1, so 0x00 gives 1.
		/// 0xFC adds the next byte to 0xFD, giving 253 to 508. 0xFD reads two big-endian bytes and
		/// 0xFE reads four, so 0xFD 0x01 0x00 gives 256. Any other first byte logs and yields 0.
		/// </summary>
		static long _UfGetInt(Stream lp_fil)
		{
			long acum;

			acum = _Getc(lp_fil);

			if (acum < 0xFC)
			{
				return (acum + 1);
			}
			else if (acum == 0xFC)
			{
				return (0xFD + _Getc(lp_fil));
			}
			else if (acum == 0xFD)
			{
				acum = _Getc(lp_fil);
				acum = (acum << 8) + _Getc(lp_fil);
				return (acum);
			}
			else if (acum == 0xFE)
			{
				acum = _Getc(lp_fil);
				acum = (acum << 8) + _Getc(lp_fil);
				acum = (acum << 8) + _Getc(lp_fil);
				acum = (acum << 8) + _Getc(lp_fil);
				return (acum);
			}
			Develop.LogError("64-bit length numbers not supported!");
			return (0);
		}
		static int _Getc(Stream stream)
		{
			return stream.ReadByte();
		}
		static void _Putc(int ch, Stream stream)
		{
			stream.WriteByte((byte)ch);
		}
		static long _Fseek(Stream file, long offset, int fromwhere)
		{
			file.Seek(offset, (SeekOrigin)fromwhere);
			return 0;
		}
		/// <summary>
		/// size is used as the offset into buffer.
		/// </summary>
		static long _Fread(byte[] buffer, long size, long count, Stream stream)
		{
			return stream.Read(buffer, (int)size, (int)count);
		}
		static long _Fwrite(byte[] buffer, long size, long count, Stream stream)
		{
			stream.Write(buffer, (int)size, (int)count);
			return 0;
		}
	}
}
