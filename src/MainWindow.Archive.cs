/*
 * Derives a file name for one message from its subject, sender and date, writes every file and
 * folder under a directory into one archive file byte by byte, and copies a file between header
 * and trailer text before deleting the source. All three read shared form state: BuildFileName
 * reads FilenameFormat, FMove reads HeaderValue, and every separator and text piece comes from
 * StringLookup. ZipDirectory walks the same entry list twice. The first pass records each entry's
 * start offset, which the second pass needs, and the closing records then need the offsets and
 * sizes of the second pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Outlook;
using EmbeddedResources;
using Thought.vCards;

namespace MBOXConverterWizard
{
  public partial class MainWindow : Form
  {
    /// <summary>
    /// Cleans the subject and the sender, splits the date into unpadded parts, then joins the parts
    /// in the layout FilenameFormat picks. Each group sits in its own try, so a failure in one
    /// leaves that group's pieces empty and the name is still built from the rest.
    /// </summary>
    private string BuildFileName(MailMessage emails, int messageNumber)
    {
      // Stays empty when FilenameFormat is outside 0 to 9, because no branch below matches.
      string str = string.Empty;
      string s1 = string.Empty;
      string s2 = string.Empty;
      string s3 = string.Empty;
      string s4 = string.Empty;
      string s5 = string.Empty;
      string s6 = string.Empty;
      string s7 = string.Empty;
      string s8 = string.Empty;
      try
      {
        // If Subject is null, calling ToString throws and the empty catch leaves s1 empty. An
        // empty subject also leaves s1 empty.
        if (emails.Subject.ToString().Length > 0)
        {
          s1 = emails.Subject.ToString();
          // Replace returns a new string, so each result is assigned back. For example "Re: a/b?"
          // becomes "Re_ a_b_".
          s1 = s1.Replace(':', '_');
          s1 = s1.Replace('*', '_');
          s1 = s1.Replace('?', '_');
          s1 = s1.Replace('>', '_');
          s1 = s1.Replace('<', '_');
          s1 = s1.Replace('|', '_');
          s1 = s1.Replace('"', '_');
          s1 = s1.Replace('\\', '_');
          s1 = s1.Replace('/', '_');
          s1 = s1.Replace('\t', '_');
          s1 = s1.Replace('\n', '_');
        }
      }
      catch
      {
      }
      try
      {
        // The sender text from From.ToString() gets the same character replacement. A null From
        // throws here and leaves s2 empty.
        if (emails.From.ToString().Length > 0)
        {
          s2 = emails.From.ToString();
          s2 = s2.Replace(':', '_');
          s2 = s2.Replace('*', '_');
          s2 = s2.Replace('?', '_');
          s2 = s2.Replace('>', '_');
          s2 = s2.Replace('<', '_');
          s2 = s2.Replace('|', '_');
          s2 = s2.Replace('"', '_');
          s2 = s2.Replace('\\', '_');
          s2 = s2.Replace('/', '_');
          s2 = s2.Replace('\t', '_');
          s2 = s2.Replace('\n', '_');
        }
      }
      catch
      {
      }
      // The parts are not zero-padded, so day 5 gives "5". If reading Date throws partway, the
      // parts already set keep their values and the later ones stay empty.
      try
      {
        s3 = emails.Date.Day.ToString();
        s4 = emails.Date.Month.ToString();
        s5 = emails.Date.Year.ToString();
        s6 = emails.Date.Hour.ToString();
        s7 = emails.Date.Minute.ToString();
        s8 = emails.Date.Second.ToString();
      }
      catch
      {
      }
      // Pieces are joined with StringLookup.Get(1596) and StringLookup.Get(10517), and layout 4
      // also uses StringLookup.Get(10520).
      if (FilenameFormat == 0)
        str = s1 + StringLookup.Get(1596) + s3 + StringLookup.Get(10517) + s4 + StringLookup.Get(10517) + s5;
      else if (FilenameFormat == 1)
        str = s2 + StringLookup.Get(1596) + s1 + StringLookup.Get(1596) + s5 + StringLookup.Get(10517) + s4 + StringLookup.Get(10517) + s3;
      else if (FilenameFormat == 2)
        str = s2 + StringLookup.Get(1596) + s1 + StringLookup.Get(1596) + s3 + StringLookup.Get(10517) + s4 + StringLookup.Get(10517) + s5;
      else if (FilenameFormat == 3)
        str = s3 + StringLookup.Get(10517) + s4 + StringLookup.Get(10517) + s5 + StringLookup.Get(1596) + s2 + StringLookup.Get(1596) + s1;
      else if (FilenameFormat == 4)
        str = s5 + StringLookup.Get(10517) + s4 + StringLookup.Get(10517) + s3 + StringLookup.Get(10520) + s6 + StringLookup.Get(1596) + s7 + StringLookup.Get(1596) + s8 + StringLookup.Get(1596) + s2 + StringLookup.Get(1596) + s1;
      else if (FilenameFormat == 5)
        str = s5 + StringLookup.Get(10517) + s4 + StringLookup.Get(10517) + s3 + StringLookup.Get(10517) + s6 + s7;
      else if (FilenameFormat == 6)
        str = s2 + StringLookup.Get(1596) + s5 + StringLookup.Get(10517) + s4 + StringLookup.Get(10517) + s3 + StringLookup.Get(10517) + s6 + s7;
      else if (FilenameFormat == 7)
        str = s4 + StringLookup.Get(10517) + s3 + StringLookup.Get(10517) + s5 + StringLookup.Get(1596) + s1 + StringLookup.Get(1596) + s2;
      else if (FilenameFormat == 8)
        str = s5 + StringLookup.Get(10517) + s4 + StringLookup.Get(10517) + s3 + StringLookup.Get(1596) + s2 + StringLookup.Get(1596) + s1;
      else if (FilenameFormat == 9)
        str = messageNumber.ToString();
      return str;
    }

    /// <summary>
    /// 创建ZIP文件
    /// </summary>
    private void ZipDirectory(string dir, string zip)
    {
      // Any exception that reaches this outer catch is swallowed, so the caller gets no sign of
      // failure.
      try
      {
        // Holds the stream offset where each entry's first-pass record begins, in the same order
        // as fileSystemEntries. The second pass reads these offsets by index.
        List<long> longList = new List<long>();
        // Entries are listed recursively and include folders as well as files.
        string[] fileSystemEntries = Directory.GetFileSystemEntries(dir, StringLookup.Get(10523), SearchOption.AllDirectories);
        FileStream fileStream = File.Create(zip);
        byte[] bytes1 = new byte[10] { 80, 75, 3, 4, 45, 0, 0, 8, 0, 0 };
        foreach (string path in fileSystemEntries)
        {
          try
          {
            FileInfo fileInfo = new FileInfo(path);
            string path2 = path;
            // Strips dir plus one separator character to get the entry's relative name. For
            // example, with dir "C:\out" (6 characters), "C:\out\a.eml" loses 7 characters and
            // becomes "a.eml". One lookup string is then swapped for another.
            string s1 = path2.Remove(0, dir.Length + 1).Replace(StringLookup.Get(1599), StringLookup.Get(10526));
            // Folders get StringLookup.Get(10526) appended and take the no-data path below.
            if (fileInfo.Attributes.HasFlag(FileAttributes.Directory))
              s1 += StringLookup.Get(10526);
            // Must be recorded before anything for this entry is written, because the second pass
            // writes this offset back out.
            long position = fileStream.Position;
            longList.Add(position);
            fileStream.Write(bytes1, 0, 10);
            try
            {
              byte[] bytes2 = new byte[4] { 35, 62, 167, 76 };
              fileStream.Write(bytes2, 0, 4);
            }
            catch (Exception ex)
            {
              MessageBox.Show(ex.Message);
            }
            // Stays 0 for folders and when reading the file fails, so those entries are written
            // with size 0.
            int count = 0;
            try
            {
              if (!fileInfo.Attributes.HasFlag(FileAttributes.Directory))
              {
                byte[] bytes2 = System.IO.File.ReadAllBytes(path);
                // The checksum is written least significant byte first. The file is read again
                // below to copy its contents.
                uint crc = Crc32.Compute(bytes2);
                byte[] bytes3 = new byte[4]
                {
                  (byte) (crc & (uint) byte.MaxValue),
                  (byte) (crc >> 8 & (uint) byte.MaxValue),
                  (byte) (crc >> 16 & (uint) byte.MaxValue),
                  (byte) (crc >> 24 & (uint) byte.MaxValue)
                };
                fileStream.Write(bytes3, 0, 4);
                count = bytes2.Length;
              }
              else
              {
                byte[] bytes2 = new byte[4];
                fileStream.Write(bytes2, 0, 4);
              }
            }
            catch (Exception ex)
            {
              // An unreadable file keeps its checksum field, zero as for an empty entry, and is
              // reported.
              fileStream.Write(new byte[4], 0, 4);
              MessageBox.Show(ex.Message);
            }
            // Eight 0xFF bytes fill a fixed-width field in the record.
            byte[] bytes4 = new byte[8] { 255, 255, 255, 255, 255, 255, 255, 255 };
            fileStream.Write(bytes4, 0, 8);
            string s3 = s1;
            // The name length is written low byte then high byte, so length 300 gives 44 then 1.
            // It counts the UTF-8 bytes of the name, as they are written below.
            short num2 = (short) Encoding.UTF8.GetByteCount(s3);
            byte num1 = (byte) num2;
            fileStream.WriteByte(num1);
            byte num3 = (byte) (num2 >> 8);
            fileStream.WriteByte(num3);
            byte[] bytes5 = new byte[2] { 20, 0 };
            fileStream.Write(bytes5, 0, 2);
            byte[] bytes6 = Encoding.UTF8.GetBytes(s3);
            fileStream.Write(bytes6, 0, bytes6.Length);
            byte[] bytes7 = new byte[4] { 1, 0, 16, 0 };
            fileStream.Write(bytes7, 0, 4);
            // The size is written as 4 bytes followed by 4 zero bytes, and this 8-byte value
            // appears twice. For example, 70000 gives 112, 17, 1, 0.
            byte[] bytes8 = new byte[4]
            {
              (byte) (count & (int) byte.MaxValue),
              (byte) (count >> 8 & (int) byte.MaxValue),
              (byte) (count >> 16 & (int) byte.MaxValue),
              (byte) (count >> 24 & (int) byte.MaxValue)
            };
            fileStream.Write(bytes8, 0, 4);
            byte[] bytes10 = new byte[4];
            fileStream.Write(bytes10, 0, 4);
            fileStream.Write(bytes8, 0, 4);
            fileStream.Write(bytes10, 0, 4);
            // File contents follow the record exactly as read, with no transformation.
            if (!fileInfo.Attributes.HasFlag(FileAttributes.Directory))
            {
              byte[] bytes2 = System.IO.File.ReadAllBytes(path);
              fileStream.Write(bytes2, 0, bytes2.Length);
            }
          }
          catch
          {
          }
        }
        // The second-pass records start here. This offset and the end offset below feed the
        // closing records.
        long Position = fileStream.Position;
        byte[] bytes11 = new byte[12] { 80, 75, 1, 2, 45, 0, 10, 0, 0, 8, 0, 0 };
        // Advances only when an entry's second-pass record completes, and indexes longList. It
        // stays in step only while both passes handle the same entries in the same order.
        int index = 0;
        foreach (string path in fileSystemEntries)
        {
          try
          {
            FileInfo fileInfo = new FileInfo(path);
            string path2 = path;
            string s1 = path2.Remove(0, dir.Length + 1).Replace(StringLookup.Get(1599), StringLookup.Get(10526));
            if (fileInfo.Attributes.HasFlag(FileAttributes.Directory))
              s1 += StringLookup.Get(10526);
            // Each second-pass record repeats the first-pass fields and adds further fixed bytes
            // before the name.
            fileStream.Write(bytes11, 0, 12);
            try
            {
              byte[] bytes2 = new byte[4] { 35, 62, 167, 76 };
              fileStream.Write(bytes2, 0, 4);
            }
            catch (Exception ex)
            {
              MessageBox.Show(ex.Message);
            }
            int count = 0;
            try
            {
              if (!fileInfo.Attributes.HasFlag(FileAttributes.Directory))
              {
                byte[] bytes2 = System.IO.File.ReadAllBytes(path);
                uint crc = Crc32.Compute(bytes2);
                byte[] bytes3 = new byte[4]
                {
                  (byte) (crc & (uint) byte.MaxValue),
                  (byte) (crc >> 8 & (uint) byte.MaxValue),
                  (byte) (crc >> 16 & (uint) byte.MaxValue),
                  (byte) (crc >> 24 & (uint) byte.MaxValue)
                };
                fileStream.Write(bytes3, 0, 4);
                count = bytes2.Length;
              }
              else
              {
                byte[] bytes2 = new byte[4];
                fileStream.Write(bytes2, 0, 4);
              }
            }
            catch
            {
              fileStream.Write(new byte[4], 0, 4);
            }
            byte[] bytes4 = new byte[8] { 255, 255, 255, 255, 255, 255, 255, 255 };
            fileStream.Write(bytes4, 0, 8);
            string s3 = s1;
            short num2 = (short) Encoding.UTF8.GetByteCount(s3);
            byte num1 = (byte) num2;
            fileStream.WriteByte(num1);
            byte num3 = (byte) (num2 >> 8);
            fileStream.WriteByte(num3);
            byte[] bytes5 = new byte[2] { 28, 0 };
            fileStream.Write(bytes5, 0, 2);
            byte[] bytes6 = new byte[8];
            fileStream.Write(bytes6, 0, 8);
            byte[] bytes7 = new byte[6] { 237, 65, 255, 255, 255, 255 };
            fileStream.Write(bytes7, 0, 6);
            byte[] bytes8 = Encoding.UTF8.GetBytes(s3);
            fileStream.Write(bytes8, 0, bytes8.Length);
            byte[] bytes9 = new byte[4] { 1, 0, 24, 0 };
            fileStream.Write(bytes9, 0, 4);
            byte[] bytes10 = new byte[4]
            {
              (byte) (count & (int) byte.MaxValue),
              (byte) (count >> 8 & (int) byte.MaxValue),
              (byte) (count >> 16 & (int) byte.MaxValue),
              (byte) (count >> 24 & (int) byte.MaxValue)
            };
            fileStream.Write(bytes10, 0, 4);
            byte[] bytes12 = new byte[4];
            fileStream.Write(bytes12, 0, 4);
            fileStream.Write(bytes10, 0, 4);
            fileStream.Write(bytes12, 0, 4);
            // The offset saved in the first pass is written as 8 bytes, least significant first,
            // so each second-pass record points back to its own first-pass record.
            byte[] bytes13 = new byte[8]
            {
              (byte) (longList[index] & (long) byte.MaxValue),
              (byte) (longList[index] >> 8 & (long) byte.MaxValue),
              (byte) (longList[index] >> 16 & (long) byte.MaxValue),
              (byte) (longList[index] >> 24 & (long) byte.MaxValue),
              (byte) (longList[index] >> 32 & (long) byte.MaxValue),
              (byte) (longList[index] >> 40 & (long) byte.MaxValue),
              (byte) (longList[index] >> 48 & (long) byte.MaxValue),
              (byte) (longList[index] >> 56 & (long) byte.MaxValue)
            };
            fileStream.Write(bytes13, 0, 8);
            ++index;
          }
          catch
          {
          }
        }
        // Marks the end of the second-pass records, so the size of that region is position1 -
        // Position.
        long position1 = fileStream.Position;
        byte[] bytes14 = new byte[16] { 80, 75, 6, 6, 44, 0, 0, 0, 0, 0, 0, 0, 45, 0, 10, 0 };
        try
        {
          fileStream.Write(bytes14, 0, bytes14.Length);
        }
        catch
        {
        }
        // bytes15 is an all-zero buffer reused below for 8-, 4- and 3-byte runs of zeros.
        byte[] bytes15 = new byte[8];
        fileStream.Write(bytes15, 0, 8);
        // The entry count is the number of offsets recorded in the first pass, written as 4 bytes
        // plus 4 zero bytes, twice.
        byte[] bytes16 = new byte[4]
        {
          (byte) (longList.Count & (int) byte.MaxValue),
          (byte) (longList.Count >> 8 & (int) byte.MaxValue),
          (byte) (longList.Count >> 16 & (int) byte.MaxValue),
          (byte) (longList.Count >> 24 & (int) byte.MaxValue)
        };
        fileStream.Write(bytes16, 0, 4);
        fileStream.Write(bytes15, 0, 4);
        fileStream.Write(bytes16, 0, 4);
        fileStream.Write(bytes15, 0, 4);
        // Writes the size of the second-pass region, then its start offset. For example, a region
        // from 1000 to 1240 writes 240, then 1000.
        byte[] bytes17 = new byte[8]
        {
          (byte) ((position1 - Position) & (long) byte.MaxValue),
          (byte) ((position1 - Position) >> 8 & (long) byte.MaxValue),
          (byte) ((position1 - Position) >> 16 & (long) byte.MaxValue),
          (byte) ((position1 - Position) >> 24 & (long) byte.MaxValue),
          (byte) ((position1 - Position) >> 32 & (long) byte.MaxValue),
          (byte) ((position1 - Position) >> 40 & (long) byte.MaxValue),
          (byte) ((position1 - Position) >> 48 & (long) byte.MaxValue),
          (byte) ((position1 - Position) >> 56 & (long) byte.MaxValue)
        };
        fileStream.Write(bytes17, 0, 8);
        byte[] bytes18 = new byte[8]
        {
          (byte) (Position & (long) byte.MaxValue),
          (byte) (Position >> 8 & (long) byte.MaxValue),
          (byte) (Position >> 16 & (long) byte.MaxValue),
          (byte) (Position >> 24 & (long) byte.MaxValue),
          (byte) (Position >> 32 & (long) byte.MaxValue),
          (byte) (Position >> 40 & (long) byte.MaxValue),
          (byte) (Position >> 48 & (long) byte.MaxValue),
          (byte) (Position >> 56 & (long) byte.MaxValue)
        };
        fileStream.Write(bytes18, 0, 8);
        byte[] bytes19 = new byte[4] { 80, 75, 6, 7 };
        try
        {
          fileStream.Write(bytes19, 0, bytes19.Length);
        }
        catch
        {
        }
        fileStream.Write(bytes15, 0, 4);
        // The array is reused by overwriting all eight bytes with position1, the offset where the
        // closing records begin.
        bytes18[7] = (byte) (position1 >> 56 & (long) byte.MaxValue);
        bytes18[6] = (byte) (position1 >> 48 & (long) byte.MaxValue);
        bytes18[5] = (byte) (position1 >> 40 & (long) byte.MaxValue);
        bytes18[4] = (byte) (position1 >> 32 & (long) byte.MaxValue);
        bytes18[3] = (byte) (position1 >> 24 & (long) byte.MaxValue);
        bytes18[2] = (byte) (position1 >> 16 & (long) byte.MaxValue);
        bytes18[1] = (byte) (position1 >> 8 & (long) byte.MaxValue);
        bytes18[0] = (byte) (position1 & (long) byte.MaxValue);
        fileStream.Write(bytes18, 0, 8);
        // A single 1 byte followed by three zero bytes.
        fileStream.WriteByte((byte) 1);
        fileStream.Write(bytes15, 0, 3);
        byte[] bytes29 = new byte[4] { 80, 75, 5, 6 };
        try
        {
          fileStream.Write(bytes29, 0, bytes29.Length);
        }
        catch
        {
        }
        // Sixteen 0xFF bytes followed by two zero bytes close the archive.
        byte[] bytes30 = new byte[18] { 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 0, 0 };
        try
        {
          fileStream.Write(bytes30, 0, bytes30.Length);
        }
        catch
        {
        }
        // Closing flushes the stream. It is reached only when no exception escapes to the outer
        // catch.
        fileStream.Close();
      }
      catch
      {
      }
    }

    public void FMove(string source, string destination)
    {
      // 2^19 = 524288 bytes, used both for the copy buffer and for both stream buffers.
      int length = (int) Math.Pow(2.0, 19.0);
      byte[] buffer = new byte[length];
      // FileShare.None keeps other processes from opening the source until this block ends.
      using (FileStream input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.None, length))
      {
        using (BinaryReader binaryReader = new BinaryReader(input))
        {
          using (FileStream destination1 = new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None, length))
          {
            using (BinaryWriter binaryWriter = new BinaryWriter(destination1))
            {
              string str = StringLookup.Get(10529) + this.HeaderValue.ToString() + StringLookup.Get(10620) + StringLookup.Get(10623);
              // Writing a byte array through BinaryWriter adds no length prefix, unlike writing a
              // string, so only the UTF-8 text lands in the file.
              binaryWriter.Write(Encoding.UTF8.GetBytes(str));
              // Read returns 0 only at the end of the source, and each chunk writes just the num
              // bytes actually read.
              while (true)
              {
                int num = binaryReader.Read(buffer, 0, length);
                if (num != 0)
                  binaryWriter.Write(buffer, 0, num);
                else
                  break;
              }
              // The trailer is written after all source bytes and before the writer closes.
              string s = StringLookup.Get(10626);
              binaryWriter.Write(Encoding.UTF8.GetBytes(s));
            }
          }
        }
      }
      // Runs only after every using block has closed both files, so the exclusive handle on the
      // source is released. If any earlier step throws, this line is skipped and the source stays
      // in place.
      File.Delete(source);
    }
  }
}
