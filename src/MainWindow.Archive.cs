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
      string subject = string.Empty;
      string sender = string.Empty;
      string day = string.Empty;
      string month = string.Empty;
      string year = string.Empty;
      string hour = string.Empty;
      string minute = string.Empty;
      string second = string.Empty;
      try
      {
        // If Subject is null, reading its Length throws and the empty catch leaves subject empty. An
        // empty subject also leaves subject empty.
        if (emails.Subject.Length > 0)
        {
          subject = emails.Subject;
          // Replace returns a new string, so each result is assigned back. For example "Re: a/b?"
          // becomes "Re_ a_b_".
          subject = subject.Replace(':', '_');
          subject = subject.Replace('*', '_');
          subject = subject.Replace('?', '_');
          subject = subject.Replace('>', '_');
          subject = subject.Replace('<', '_');
          subject = subject.Replace('|', '_');
          subject = subject.Replace('"', '_');
          subject = subject.Replace('\\', '_');
          subject = subject.Replace('/', '_');
          subject = subject.Replace('\t', '_');
          subject = subject.Replace('\n', '_');
        }
      }
      catch
      {
      }
      try
      {
        // The sender text from From.ToString() gets the same character replacement. A null From
        // throws here and leaves sender empty.
        if (emails.From.ToString().Length > 0)
        {
          sender = emails.From.ToString();
          sender = sender.Replace(':', '_');
          sender = sender.Replace('*', '_');
          sender = sender.Replace('?', '_');
          sender = sender.Replace('>', '_');
          sender = sender.Replace('<', '_');
          sender = sender.Replace('|', '_');
          sender = sender.Replace('"', '_');
          sender = sender.Replace('\\', '_');
          sender = sender.Replace('/', '_');
          sender = sender.Replace('\t', '_');
          sender = sender.Replace('\n', '_');
        }
      }
      catch
      {
      }
      // The parts are not zero-padded, so day 5 gives "5". If reading Date throws partway, the
      // parts already set keep their values and the later ones stay empty.
      try
      {
        day = emails.Date.Day.ToString();
        month = emails.Date.Month.ToString();
        year = emails.Date.Year.ToString();
        hour = emails.Date.Hour.ToString();
        minute = emails.Date.Minute.ToString();
        second = emails.Date.Second.ToString();
      }
      catch
      {
      }
      // Pieces are joined with StringLookup.Get(1596) and StringLookup.Get(10517), and layout 4
      // also uses StringLookup.Get(10520).
      if (FilenameFormat == 0)
        str = subject + StringLookup.Get(1596) + day + StringLookup.Get(10517) + month + StringLookup.Get(10517) + year;
      else if (FilenameFormat == 1)
        str = sender + StringLookup.Get(1596) + subject + StringLookup.Get(1596) + year + StringLookup.Get(10517) + month + StringLookup.Get(10517) + day;
      else if (FilenameFormat == 2)
        str = sender + StringLookup.Get(1596) + subject + StringLookup.Get(1596) + day + StringLookup.Get(10517) + month + StringLookup.Get(10517) + year;
      else if (FilenameFormat == 3)
        str = day + StringLookup.Get(10517) + month + StringLookup.Get(10517) + year + StringLookup.Get(1596) + sender + StringLookup.Get(1596) + subject;
      else if (FilenameFormat == 4)
        str = year + StringLookup.Get(10517) + month + StringLookup.Get(10517) + day + StringLookup.Get(10520) + hour + StringLookup.Get(1596) + minute + StringLookup.Get(1596) + second + StringLookup.Get(1596) + sender + StringLookup.Get(1596) + subject;
      else if (FilenameFormat == 5)
        str = year + StringLookup.Get(10517) + month + StringLookup.Get(10517) + day + StringLookup.Get(10517) + hour + minute;
      else if (FilenameFormat == 6)
        str = sender + StringLookup.Get(1596) + year + StringLookup.Get(10517) + month + StringLookup.Get(10517) + day + StringLookup.Get(10517) + hour + minute;
      else if (FilenameFormat == 7)
        str = month + StringLookup.Get(10517) + day + StringLookup.Get(10517) + year + StringLookup.Get(1596) + subject + StringLookup.Get(1596) + sender;
      else if (FilenameFormat == 8)
        str = year + StringLookup.Get(10517) + month + StringLookup.Get(10517) + day + StringLookup.Get(1596) + sender + StringLookup.Get(1596) + subject;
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
        List<long> entryOffsets = new List<long>();
        // Entries are listed recursively and include folders as well as files.
        string[] fileSystemEntries = Directory.GetFileSystemEntries(dir, StringLookup.Get(10523), SearchOption.AllDirectories);
        FileStream fileStream = File.Create(zip);
        byte[] localHeaderStart = new byte[10] { 80, 75, 3, 4, 45, 0, 0, 8, 0, 0 };
        foreach (string path in fileSystemEntries)
        {
          try
          {
            FileInfo fileInfo = new FileInfo(path);
            // Strips dir plus one separator character to get the entry's relative name. For
            // example, with dir "C:\out" (6 characters), "C:\out\a.eml" loses 7 characters and
            // becomes "a.eml". One lookup string is then swapped for another.
            string entryName = path.Remove(0, dir.Length + 1).Replace(StringLookup.Get(1599), StringLookup.Get(10526));
            // Folders get StringLookup.Get(10526) appended and take the no-data path below.
            if (fileInfo.Attributes.HasFlag(FileAttributes.Directory))
              entryName += StringLookup.Get(10526);
            // Must be recorded before anything for this entry is written, because the second pass
            // writes this offset back out.
            long position = fileStream.Position;
            entryOffsets.Add(position);
            fileStream.Write(localHeaderStart, 0, 10);
            try
            {
              byte[] modifiedTime = new byte[4] { 35, 62, 167, 76 };
              fileStream.Write(modifiedTime, 0, 4);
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
                byte[] data = System.IO.File.ReadAllBytes(path);
                // The checksum is written least significant byte first. The file is read again
                // below to copy its contents.
                uint crc = Crc32.Compute(data);
                byte[] crcBytes = new byte[4]
                {
                  (byte) (crc & byte.MaxValue),
                  (byte) (crc >> 8 & byte.MaxValue),
                  (byte) (crc >> 16 & byte.MaxValue),
                  (byte) (crc >> 24 & byte.MaxValue)
                };
                fileStream.Write(crcBytes, 0, 4);
                count = data.Length;
              }
              else
              {
                byte[] emptyCrc = new byte[4];
                fileStream.Write(emptyCrc, 0, 4);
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
            byte[] zip64SizeMarkers = new byte[8] { 255, 255, 255, 255, 255, 255, 255, 255 };
            fileStream.Write(zip64SizeMarkers, 0, 8);
            // The name length is written low byte then high byte, so length 300 gives 44 then 1.
            // It counts the UTF-8 bytes of the name, as they are written below.
            short nameLength = (short) Encoding.UTF8.GetByteCount(entryName);
            fileStream.WriteByte((byte) nameLength);
            fileStream.WriteByte((byte) (nameLength >> 8));
            byte[] extraLength = new byte[2] { 20, 0 };
            fileStream.Write(extraLength, 0, 2);
            byte[] nameBytes = Encoding.UTF8.GetBytes(entryName);
            fileStream.Write(nameBytes, 0, nameBytes.Length);
            byte[] zip64ExtraHeader = new byte[4] { 1, 0, 16, 0 };
            fileStream.Write(zip64ExtraHeader, 0, 4);
            // The size is written as 4 bytes followed by 4 zero bytes, and this 8-byte value
            // appears twice. For example, 70000 gives 112, 17, 1, 0.
            byte[] sizeBytes = new byte[4]
            {
              (byte) (count & byte.MaxValue),
              (byte) (count >> 8 & byte.MaxValue),
              (byte) (count >> 16 & byte.MaxValue),
              (byte) (count >> 24 & byte.MaxValue)
            };
            fileStream.Write(sizeBytes, 0, 4);
            byte[] sizeHigh = new byte[4];
            fileStream.Write(sizeHigh, 0, 4);
            fileStream.Write(sizeBytes, 0, 4);
            fileStream.Write(sizeHigh, 0, 4);
            // File contents follow the record exactly as read, with no transformation.
            if (!fileInfo.Attributes.HasFlag(FileAttributes.Directory))
            {
              byte[] data = System.IO.File.ReadAllBytes(path);
              fileStream.Write(data, 0, data.Length);
            }
          }
          catch
          {
          }
        }
        // The second-pass records start here. This offset and the end offset below feed the
        // closing records.
        long centralDirectoryStart = fileStream.Position;
        byte[] centralHeaderStart = new byte[12] { 80, 75, 1, 2, 45, 0, 10, 0, 0, 8, 0, 0 };
        // Advances only when an entry's second-pass record completes, and indexes entryOffsets. It
        // stays in step only while both passes handle the same entries in the same order.
        int index = 0;
        foreach (string path in fileSystemEntries)
        {
          try
          {
            FileInfo fileInfo = new FileInfo(path);
            string entryName = path.Remove(0, dir.Length + 1).Replace(StringLookup.Get(1599), StringLookup.Get(10526));
            if (fileInfo.Attributes.HasFlag(FileAttributes.Directory))
              entryName += StringLookup.Get(10526);
            // Each second-pass record repeats the first-pass fields and adds further fixed bytes
            // before the name.
            fileStream.Write(centralHeaderStart, 0, 12);
            try
            {
              byte[] modifiedTime = new byte[4] { 35, 62, 167, 76 };
              fileStream.Write(modifiedTime, 0, 4);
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
                byte[] data = System.IO.File.ReadAllBytes(path);
                uint crc = Crc32.Compute(data);
                byte[] crcBytes = new byte[4]
                {
                  (byte) (crc & byte.MaxValue),
                  (byte) (crc >> 8 & byte.MaxValue),
                  (byte) (crc >> 16 & byte.MaxValue),
                  (byte) (crc >> 24 & byte.MaxValue)
                };
                fileStream.Write(crcBytes, 0, 4);
                count = data.Length;
              }
              else
              {
                byte[] emptyCrc = new byte[4];
                fileStream.Write(emptyCrc, 0, 4);
              }
            }
            catch
            {
              fileStream.Write(new byte[4], 0, 4);
            }
            byte[] zip64SizeMarkers = new byte[8] { 255, 255, 255, 255, 255, 255, 255, 255 };
            fileStream.Write(zip64SizeMarkers, 0, 8);
            short nameLength = (short) Encoding.UTF8.GetByteCount(entryName);
            fileStream.WriteByte((byte) nameLength);
            fileStream.WriteByte((byte) (nameLength >> 8));
            byte[] extraLength = new byte[2] { 28, 0 };
            fileStream.Write(extraLength, 0, 2);
            byte[] commentDiskAndAttributes = new byte[8];
            fileStream.Write(commentDiskAndAttributes, 0, 8);
            byte[] attributesAndOffsetMarker = new byte[6] { 237, 65, 255, 255, 255, 255 };
            fileStream.Write(attributesAndOffsetMarker, 0, 6);
            byte[] nameBytes = Encoding.UTF8.GetBytes(entryName);
            fileStream.Write(nameBytes, 0, nameBytes.Length);
            byte[] zip64ExtraHeader = new byte[4] { 1, 0, 24, 0 };
            fileStream.Write(zip64ExtraHeader, 0, 4);
            byte[] sizeBytes = new byte[4]
            {
              (byte) (count & byte.MaxValue),
              (byte) (count >> 8 & byte.MaxValue),
              (byte) (count >> 16 & byte.MaxValue),
              (byte) (count >> 24 & byte.MaxValue)
            };
            fileStream.Write(sizeBytes, 0, 4);
            byte[] sizeHigh = new byte[4];
            fileStream.Write(sizeHigh, 0, 4);
            fileStream.Write(sizeBytes, 0, 4);
            fileStream.Write(sizeHigh, 0, 4);
            // The offset saved in the first pass is written as 8 bytes, least significant first,
            // so each second-pass record points back to its own first-pass record.
            byte[] localHeaderOffset = new byte[8]
            {
              (byte) (entryOffsets[index] & byte.MaxValue),
              (byte) (entryOffsets[index] >> 8 & byte.MaxValue),
              (byte) (entryOffsets[index] >> 16 & byte.MaxValue),
              (byte) (entryOffsets[index] >> 24 & byte.MaxValue),
              (byte) (entryOffsets[index] >> 32 & byte.MaxValue),
              (byte) (entryOffsets[index] >> 40 & byte.MaxValue),
              (byte) (entryOffsets[index] >> 48 & byte.MaxValue),
              (byte) (entryOffsets[index] >> 56 & byte.MaxValue)
            };
            fileStream.Write(localHeaderOffset, 0, 8);
            ++index;
          }
          catch
          {
          }
        }
        // Marks the end of the second-pass records, so the size of that region is
        // centralDirectoryEnd - centralDirectoryStart.
        long centralDirectoryEnd = fileStream.Position;
        byte[] zip64EndRecordStart = new byte[16] { 80, 75, 6, 6, 44, 0, 0, 0, 0, 0, 0, 0, 45, 0, 10, 0 };
        try
        {
          fileStream.Write(zip64EndRecordStart, 0, zip64EndRecordStart.Length);
        }
        catch
        {
        }
        // An all-zero buffer, reused below for 8-, 4- and 3-byte runs of zeros.
        byte[] zeros = new byte[8];
        fileStream.Write(zeros, 0, 8);
        // The entry count is the number of offsets recorded in the first pass, written as 4 bytes
        // plus 4 zero bytes, twice.
        byte[] entryCount = new byte[4]
        {
          (byte) (entryOffsets.Count & byte.MaxValue),
          (byte) (entryOffsets.Count >> 8 & byte.MaxValue),
          (byte) (entryOffsets.Count >> 16 & byte.MaxValue),
          (byte) (entryOffsets.Count >> 24 & byte.MaxValue)
        };
        fileStream.Write(entryCount, 0, 4);
        fileStream.Write(zeros, 0, 4);
        fileStream.Write(entryCount, 0, 4);
        fileStream.Write(zeros, 0, 4);
        // Writes the size of the second-pass region, then its start offset. For example, a region
        // from 1000 to 1240 writes 240, then 1000.
        byte[] centralDirectorySize = new byte[8]
        {
          (byte) ((centralDirectoryEnd - centralDirectoryStart) & byte.MaxValue),
          (byte) ((centralDirectoryEnd - centralDirectoryStart) >> 8 & byte.MaxValue),
          (byte) ((centralDirectoryEnd - centralDirectoryStart) >> 16 & byte.MaxValue),
          (byte) ((centralDirectoryEnd - centralDirectoryStart) >> 24 & byte.MaxValue),
          (byte) ((centralDirectoryEnd - centralDirectoryStart) >> 32 & byte.MaxValue),
          (byte) ((centralDirectoryEnd - centralDirectoryStart) >> 40 & byte.MaxValue),
          (byte) ((centralDirectoryEnd - centralDirectoryStart) >> 48 & byte.MaxValue),
          (byte) ((centralDirectoryEnd - centralDirectoryStart) >> 56 & byte.MaxValue)
        };
        fileStream.Write(centralDirectorySize, 0, 8);
        byte[] offsetBytes = new byte[8]
        {
          (byte) (centralDirectoryStart & byte.MaxValue),
          (byte) (centralDirectoryStart >> 8 & byte.MaxValue),
          (byte) (centralDirectoryStart >> 16 & byte.MaxValue),
          (byte) (centralDirectoryStart >> 24 & byte.MaxValue),
          (byte) (centralDirectoryStart >> 32 & byte.MaxValue),
          (byte) (centralDirectoryStart >> 40 & byte.MaxValue),
          (byte) (centralDirectoryStart >> 48 & byte.MaxValue),
          (byte) (centralDirectoryStart >> 56 & byte.MaxValue)
        };
        fileStream.Write(offsetBytes, 0, 8);
        byte[] zip64LocatorSignature = new byte[4] { 80, 75, 6, 7 };
        try
        {
          fileStream.Write(zip64LocatorSignature, 0, zip64LocatorSignature.Length);
        }
        catch
        {
        }
        fileStream.Write(zeros, 0, 4);
        // The array is reused by overwriting all eight bytes with centralDirectoryEnd, the offset
        // where the closing records begin.
        offsetBytes[7] = (byte) (centralDirectoryEnd >> 56 & byte.MaxValue);
        offsetBytes[6] = (byte) (centralDirectoryEnd >> 48 & byte.MaxValue);
        offsetBytes[5] = (byte) (centralDirectoryEnd >> 40 & byte.MaxValue);
        offsetBytes[4] = (byte) (centralDirectoryEnd >> 32 & byte.MaxValue);
        offsetBytes[3] = (byte) (centralDirectoryEnd >> 24 & byte.MaxValue);
        offsetBytes[2] = (byte) (centralDirectoryEnd >> 16 & byte.MaxValue);
        offsetBytes[1] = (byte) (centralDirectoryEnd >> 8 & byte.MaxValue);
        offsetBytes[0] = (byte) (centralDirectoryEnd & byte.MaxValue);
        fileStream.Write(offsetBytes, 0, 8);
        // A single 1 byte followed by three zero bytes.
        fileStream.WriteByte(1);
        fileStream.Write(zeros, 0, 3);
        byte[] endRecordSignature = new byte[4] { 80, 75, 5, 6 };
        try
        {
          fileStream.Write(endRecordSignature, 0, endRecordSignature.Length);
        }
        catch
        {
        }
        // Sixteen 0xFF bytes followed by two zero bytes close the archive.
        byte[] endRecordTail = new byte[18] { 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 255, 0, 0 };
        try
        {
          fileStream.Write(endRecordTail, 0, endRecordTail.Length);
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
          using (FileStream output = new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None, length))
          {
            using (BinaryWriter binaryWriter = new BinaryWriter(output))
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
