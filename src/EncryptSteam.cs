/*
 * Encrypts and decrypts data with RijndaelManaged, using EncryptKey's UTF-16 bytes as both key and
 * IV. Files rotate over up to five copies: name.bin plus name1.bin to name4.bin. Writes go to a
 * missing slot or to the oldest one. Reads pick the newest slot and, when a file fails to open or
 * decrypt, delete it and retry with the next newest. The byte-array overloads skip the rotation
 * and work on data in memory. Errors on the file paths go to the level manager's LogFile.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class EncryptSteam : MonoBehaviour
{
	/// <summary>
	/// Every method turns this into bytes with UnicodeEncoding and uses those bytes as both key and
	/// IV, so encryption and decryption must share this constant.
	/// </summary>
	private const string EncryptKey = "YOUR_KEY";
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	/// <summary>
	/// Writes memStream, encrypted, to a file; an empty stream writes nothing. Every exception is
	/// logged and swallowed, so the caller cannot tell whether the write succeeded.
	/// </summary>
	static public void EncryptMemStream(MemoryStream memStream, string outputFile, bool TempFile = true)
	{
        if (memStream.Length == 0)
        {
            return;
        }

        try
        {
            if (TempFile == true)
            {
                // 오래된 파일, 혹은 존재하지 않는 파일 찾기
                System.DateTime timeMin = System.IO.File.GetLastWriteTime(outputFile);
                string originalFile = outputFile;
                // Example: if name.bin and name1.bin exist but name2.bin does not, name2.bin is
                // chosen. If all five exist, the slot with the earliest write time is overwritten.
                for (int i = 0; i < 5; ++i)
                {
                    string originalFileIndex = originalFile;
                    if (i != 0)
                    {
                        // Slot i is named by inserting the digit before .bin, so save.bin becomes
                        // save3.bin for i = 3.
                        originalFileIndex = originalFile.Replace(".bin", i.ToString() + ".bin");
                    }

                    if (System.IO.File.Exists(originalFileIndex) == false)
                    {
                        outputFile = originalFileIndex;
                        break;
                    }
                    System.DateTime time = System.IO.File.GetLastWriteTime(originalFileIndex);
                    if (time < timeMin)
                    {
                        timeMin = time;
                        outputFile = originalFileIndex;
                    }
                }
            }

            UnicodeEncoding UE = new UnicodeEncoding();
            byte[] key = UE.GetBytes(EncryptKey);

            string tempFile = outputFile + "_Temp";	// a name without ".bin" (the .unity3d bundles) must not make the temp file the output itself
            FileStream fsCrypt = new FileStream(tempFile, FileMode.Create);
            RijndaelManaged RMCrypto = new RijndaelManaged();
            // The encrypted output goes to the temp file first. Plaintext is copied one byte at a
            // time from the start of memStream.
            CryptoStream cs = new CryptoStream(fsCrypt, RMCrypto.CreateEncryptor(key, key), CryptoStreamMode.Write);

            memStream.Seek(0, SeekOrigin.Begin);
            int data;
            while ((data = memStream.ReadByte()) != -1)
            {
                cs.WriteByte((byte)data);
            }

            cs.Flush();
            fsCrypt.Flush();
            // Closing the CryptoStream writes the final padded block. The temp file is complete
            // only after this Close, not after Flush.
            cs.Close();
            fsCrypt.Close();

            FileStream fs = null;
            fs = new FileStream(tempFile, FileMode.Open);
            if (fs.Length > 0)
            {
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, (int)fs.Length);

                // OpenOrCreate keeps any existing bytes, so SetLength trims leftovers from a
                // longer previous file before the new content is written.
                FileStream fsCrypt2 = new FileStream(outputFile, FileMode.OpenOrCreate);
                fsCrypt2.SetLength(fs.Length);
                fsCrypt2.Write(bytes, 0, (int)fs.Length);

                fsCrypt2.Flush();
                fsCrypt2.Close();
            }

            fs.Flush();
            fs.Close();

            // The temp file is removed only when every earlier step succeeds.
            File.Delete(tempFile);
        }
        catch (System.NullReferenceException nullE)
        {
            GlobalData.GetLevelManager().LogFile(nullE.ToString());
        }
        catch (System.ArgumentNullException argNullE)
        {
            GlobalData.GetLevelManager().LogFile(argNullE.ToString());
        }
        catch (System.Exception e)
        {
            GlobalData.GetLevelManager().LogFile(e.ToString());
        }
	}

	/// <summary>
	/// Decrypts the newest existing slot into a new MemoryStream, or returns null when no slot
	/// exists. If opening or decrypting throws, that file is deleted and the method calls itself
	/// with the original name. Each retry moves to an older slot until one decrypts or none remain,
	/// and every failed file is permanently removed.
	/// </summary>
	static public MemoryStream Decrypt2MemStream(string inputFile)
	{
        // 최신 파일 존재 확인
        string originalFile = inputFile;
        // timeMax starts at DateTime's default value, which is earlier than any real write time,
        // so the first existing slot always sets it.
        System.DateTime timeMax = new System.DateTime();
        bool bSafe = false;
        for (int i = 0; i < 5; ++i)
        {
            string originalFileIndex = originalFile;
            if (i > 0)
            {
                originalFileIndex = originalFile.Replace(".bin", i.ToString() + ".bin");
            }

            if (System.IO.File.Exists(originalFileIndex) == true)
            {
                System.DateTime time = System.IO.File.GetLastWriteTime(originalFileIndex);
                if (time > timeMax)
                {
                    timeMax = time;
                    inputFile = originalFileIndex;
                    bSafe = true;
                }
            }
        }
        if (bSafe == false)
        {
            return null;
        }

		UnicodeEncoding UE = new UnicodeEncoding();
		byte[] key = UE.GetBytes(EncryptKey);

		FileStream fsCrypt = null;
		try
		{
			fsCrypt = new FileStream(inputFile, FileMode.Open);
		}
		catch(System.NullReferenceException nullE)
		{
            // 본파일 등록 로그 파일 제거 구문 처리
            GlobalData.GetLevelManager().LogFile(nullE.ToString());
			if (fsCrypt != null)
			{   
				fsCrypt.Flush();
				fsCrypt.Close();
			}

			File.Delete(inputFile);

			return Decrypt2MemStream(originalFile);			
		}
        catch (System.ArgumentNullException argNullE)
		{
            GlobalData.GetLevelManager().LogFile(argNullE.ToString());
			if (fsCrypt != null)
			{
				fsCrypt.Flush();
				fsCrypt.Close();
			}

			File.Delete(inputFile);

			return Decrypt2MemStream(originalFile);
		}
		catch(System.Exception e)
		{
            GlobalData.GetLevelManager().LogFile(e.ToString());
			if (fsCrypt != null)
			{
				fsCrypt.Flush();
				fsCrypt.Close();
			}

			File.Delete(inputFile);

			return Decrypt2MemStream(originalFile);
		}
		RijndaelManaged RMCrypto = new RijndaelManaged();
		CryptoStream cs = new CryptoStream(fsCrypt, RMCrypto.CreateDecryptor(key, key), CryptoStreamMode.Read);
		MemoryStream ms = new MemoryStream();
		try
		{
			int data;
			while ((data = cs.ReadByte()) != -1)
			{
				ms.WriteByte((byte)data);
			}
		}
		catch(System.NullReferenceException nullE)
		{
		    GlobalData.GetLevelManager().LogFile(nullE.ToString());

			cs.Flush();
			fsCrypt.Flush();
			cs.Close();
			fsCrypt.Close();
			File.Delete(inputFile);

			return Decrypt2MemStream(originalFile);			
		}
        catch (System.ArgumentNullException argNullE)
		{
            GlobalData.GetLevelManager().LogFile(argNullE.ToString());

			cs.Flush();
			fsCrypt.Flush();
			cs.Close();
			fsCrypt.Close();
			File.Delete(inputFile);

			return Decrypt2MemStream(originalFile);
		}
		catch(System.Exception e)
		{
            GlobalData.GetLevelManager().LogFile(e.ToString());

			cs.Flush();
			fsCrypt.Flush();
			cs.Close();
			fsCrypt.Close();
			File.Delete(inputFile);

			return Decrypt2MemStream(originalFile);
		}

		cs.Flush();
		fsCrypt.Flush();
		cs.Close();
		fsCrypt.Close();

		// The returned stream is positioned at its end after the writes, so callers must rewind it
		// before reading.
		return ms;
	}

	/// <summary>
	/// Single-file version with no rotation and no deletion. Any open or decrypt error is logged
	/// and null is returned.
	/// </summary>
	static public MemoryStream Decrypt2MemStream2(string inputFile)
	{
		UnicodeEncoding UE = new UnicodeEncoding();
		byte[] key = UE.GetBytes(EncryptKey);

		FileStream fsCrypt = null;
		try
		{
			fsCrypt = new FileStream(inputFile, FileMode.Open);
		}
		catch(System.Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());
			return null;
		}
		RijndaelManaged RMCrypto = new RijndaelManaged();
		CryptoStream cs = new CryptoStream(fsCrypt, RMCrypto.CreateDecryptor(key, key), CryptoStreamMode.Read);
		MemoryStream ms = new MemoryStream();
		try
		{
			int data;
			while((data = cs.ReadByte()) != -1)
			{
				ms.WriteByte((byte)data);
			}
		}
		catch (System.Exception e)
		{
			GlobalData.GetLevelManager().LogFile(e.ToString());

			cs.Flush();
			fsCrypt.Flush();

			cs.Close();
			fsCrypt.Close();
			return null;
		}

		cs.Flush();
		fsCrypt.Flush();

		cs.Close();
		fsCrypt.Close();

		return ms;
	}

    /// <summary>
    /// Decrypts a byte array fully in memory and catches nothing, so errors such as bad padding
    /// reach the caller. Bytes are gathered in a list, then copied into an exactly sized array.
    /// </summary>
    static public byte[] Decrypt2byte(byte[] input)
    {
		UnicodeEncoding UE = new UnicodeEncoding();
		byte[] key = UE.GetBytes(EncryptKey);

		MemoryStream inputStream = new MemoryStream(input);

		RijndaelManaged RMCrypto = new RijndaelManaged();
		CryptoStream cs = new CryptoStream(inputStream, RMCrypto.CreateDecryptor(key, key), CryptoStreamMode.Read);
		List<byte> list = new List<byte>();
		int data;
		while((data = cs.ReadByte()) != -1)
		{
			list.Add((byte)data);
		}

        byte[] ret = new byte[list.Count];
        for(int i = 0; i < list.Count; ++i)
        {
            ret[i] = list[i];
        }

        return ret;
    }

    /// <summary> 암호화된 파일이 존재하는가를 확인함 </summary>
    static public bool FindEncryptFile(string inputFile)
    {
        // True when any of the five slots exists; for example, only name3.bin being present still
        // gives true.
        bool bResult = false;
        for(int i = 0 ; i < 5 ; ++i)
        {
            string currFile = inputFile;
            if(i > 0)
            {
                currFile = inputFile.Replace(".bin", i.ToString() + ".bin");
            }

            if(System.IO.File.Exists(currFile) == true)
            {
                bResult = true;
            }
        }
        return bResult;
    }

    /// <summary> 암호화된 파일을 모두 삭제함 </summary>
    static public void DeleteEncryptFile(string inputFile)
    {
        // Deletes every existing slot, name.bin and name1.bin to name4.bin, and skips the ones
        // that are missing.
        for (int i = 0; i < 5; ++i)
        {
            string currFile = inputFile;
            if (i > 0)
            {
                currFile = inputFile.Replace(".bin", i.ToString() + ".bin");
            }

            if (System.IO.File.Exists(currFile) == true)
            {
                File.Delete(currFile);
            }
        }
    }

    /// <summary> 최후로 복호화가 가능한 파일을 찾기/ 업데이트가 완벽하다는 전제 </summary>
    static public string FindLatestDecryptableFile(string inputFile)
    {
        // 최신 파일 존재 확인
        string originalFile = inputFile;
        // Uses the same newest-first search and delete-and-retry as Decrypt2MemStream. The
        // decrypted bytes are discarded, and only the path of the first slot that decrypts is
        // returned, or null once no slot is left.
        System.DateTime timeMax = new System.DateTime();
        bool bSafe = false;
        for(int i = 0;i < 5; ++i)
        {
            string originalFileIndex = originalFile;
            if(i > 0)
            {
                originalFileIndex = originalFile.Replace(".bin", i.ToString()+ ".bin");
            }

            if(System.IO.File.Exists(originalFileIndex) == true)
            {
                System.DateTime time = System.IO.File.GetLastWriteTime(originalFileIndex);
                if(time > timeMax)
                {
                    timeMax = time;
                    inputFile = originalFileIndex;
                    bSafe = true;
                }
            }
        }
        if(bSafe == false)
        {
            return null;
        }

		UnicodeEncoding UE = new UnicodeEncoding();
		byte[] key = UE.GetBytes(EncryptKey);

		FileStream fsCrypt = null;
		try
		{
			fsCrypt = new FileStream(inputFile, FileMode.Open);
		}
		catch(System.NullReferenceException nullE)
		{
            GlobalData.GetLevelManager().LogFile(nullE.ToString());
			if (fsCrypt != null)
			{   
				fsCrypt.Flush();
				fsCrypt.Close();
			}

			File.Delete(inputFile);

			return FindLatestDecryptableFile(originalFile);			
		}
        catch (System.ArgumentNullException argNullE)
		{
            GlobalData.GetLevelManager().LogFile(argNullE.ToString());
			if (fsCrypt != null)
			{
				fsCrypt.Flush();
				fsCrypt.Close();
			}

			File.Delete(inputFile);

			return FindLatestDecryptableFile(originalFile);
		}
		catch(System.Exception e)
		{
            GlobalData.GetLevelManager().LogFile(e.ToString());
			if (fsCrypt != null)
			{
				fsCrypt.Flush();
				fsCrypt.Close();
			}

			File.Delete(inputFile);

			return FindLatestDecryptableFile(originalFile);
		}
		RijndaelManaged RMCrypto = new RijndaelManaged();
		CryptoStream cs = new CryptoStream(fsCrypt, RMCrypto.CreateDecryptor(key, key), CryptoStreamMode.Read);
		MemoryStream ms = new MemoryStream();
		try
		{
			int data;
			while ((data = cs.ReadByte()) != -1)
			{
				ms.WriteByte((byte)data);
			}
		}
		catch(System.NullReferenceException nullE)
		{
		    GlobalData.GetLevelManager().LogFile(nullE.ToString());

			cs.Flush();
			fsCrypt.Flush();
			cs.Close();
			fsCrypt.Close();
			File.Delete(inputFile);

			return FindLatestDecryptableFile(originalFile);			
		}
        catch (System.ArgumentNullException argNullE)
		{
            GlobalData.GetLevelManager().LogFile(argNullE.ToString());

			cs.Flush();
			fsCrypt.Flush();
			cs.Close();
			fsCrypt.Close();
			File.Delete(inputFile);

			return FindLatestDecryptableFile(originalFile);
		}
		catch(System.Exception e)
		{
            GlobalData.GetLevelManager().LogFile(e.ToString());

			cs.Flush();
			fsCrypt.Flush();
			cs.Close();
			fsCrypt.Close();
			File.Delete(inputFile);

			return FindLatestDecryptableFile(originalFile);
		}

		cs.Flush();
		fsCrypt.Flush();
		cs.Close();
		fsCrypt.Close();
        // The decrypted stream is closed here, because only the path is returned.
        ms.Close();

        // 해독된 파일 경로를 보내준다
        return inputFile;
    }

    /// <summary> 최후로 복호화가 가능한 파일을 찾기/ 업데이트가 완벽하다는 전제 </summary>
    static public MemoryStream FindLatestDecryptableFile2(string inputFile)
    {
        // Reads the given path as raw bytes into a MemoryStream without decrypting and without
        // looking at other slots. Any error is logged and null is returned.
        MemoryStream retMem = null;
       
		UnicodeEncoding UE = new UnicodeEncoding();
		byte[] key = UE.GetBytes(EncryptKey);

		FileStream fsCrypt = null;
		try
		{
			fsCrypt = new FileStream(inputFile, FileMode.Open);

            byte[] data = new byte[fsCrypt.Length];
            fsCrypt.Read(data, 0, (int)fsCrypt.Length);
            fsCrypt.Close();
            retMem = new MemoryStream(data);
		}
        catch (System.Exception e)
		{
            GlobalData.GetLevelManager().LogFile(e.ToString());
		}
        
        return retMem;
    }

    /// <summary>
    /// Decrypts an in-memory buffer by reading through the CryptoStream. Errors reach the caller,
    /// and the returned stream is positioned at its end.
    /// </summary>
    static public MemoryStream Decrypt2MemStream(byte[] inputData)
    {
		UnicodeEncoding UE = new UnicodeEncoding();
		byte[] key = UE.GetBytes(EncryptKey);
		RijndaelManaged RMCrypto = new RijndaelManaged();

		MemoryStream ms = new MemoryStream(inputData);
		CryptoStream cs = new CryptoStream(ms, RMCrypto.CreateDecryptor(key, key), CryptoStreamMode.Read);
		MemoryStream msout = new MemoryStream();
        int data;
        while ((data = cs.ReadByte()) != -1)
        {
            msout.WriteByte((byte)data);
        }

        return msout;
    }

	/// <summary>
	/// Decrypts by writing the ciphertext into the CryptoStream. FlushFinalBlock is needed to
	/// remove the padding and emit the last block before the buffer is read back.
	/// </summary>
	static public byte[] Decrypt2MemStream2(byte[] inputData)
	{
		UnicodeEncoding UE = new UnicodeEncoding();
		byte[] key = UE.GetBytes(EncryptKey);
		RijndaelManaged RMCrypto = new RijndaelManaged();

		MemoryStream ms = new MemoryStream();
		CryptoStream cs = new CryptoStream(ms, RMCrypto.CreateDecryptor(key, key), CryptoStreamMode.Write);

		cs.Write(inputData, 0, inputData.Length);
		cs.FlushFinalBlock();

		// The buffer is rewound so the read starts from the first decrypted byte.
		ms.Position = 0;
		byte[] ret = new byte[ms.Length];

		ms.Read(ret, 0, (int)ms.Length);

		cs.Close();
		ms.Close();

		return ret;
	}

	/// <summary>
	/// Encrypts a buffer in memory, the reverse of Decrypt2MemStream2. FlushFinalBlock appends
	/// padding, so with the default 16-byte block, 20 bytes become 32 and 16 bytes also become 32.
	/// </summary>
	static public byte[] EncryptMemStream(byte[] inputData)
	{
		UnicodeEncoding UE = new UnicodeEncoding();
		byte[] key = UE.GetBytes(EncryptKey);
		RijndaelManaged RMC = new RijndaelManaged();

		MemoryStream ms = new MemoryStream();
		CryptoStream cs = new CryptoStream(ms, RMC.CreateEncryptor(key, key), CryptoStreamMode.Write);

		cs.Write(inputData, 0, inputData.Length);
		cs.FlushFinalBlock();

		ms.Position = 0;
		byte[] ret = new byte[ms.Length];

		ms.Read(ret, 0, (int)ms.Length);

		cs.Close();
		ms.Close();

		return ret;
	}
}
