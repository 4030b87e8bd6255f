namespace FontXChange
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Holds the option flags set by initialize, the status being built and the statuses collected
    /// for the current examineFont call; every examine method shares the status state through
    /// currentStatus and statusList.
    /// </summary>
    internal class FXFontDiagnose
    {
        /// <summary>
        /// Option switches; initialize sets all but doActivation to true, and finalize leaves them
        /// as they are.
        /// </summary>
        public bool doDiagnoseMM = false;
        public bool doDiagnoseType1 = false;
        public bool doDiagnoseType3 = false;
        public bool doIgnoreStandardFonts = false;
        public bool doTables = false;
        /// <summary>
        /// Set to true by initialize; finalize does not clear it.
        /// </summary>
        public bool isInitialized = false;
        public bool doActivation = false;
        /// <summary>
        /// Public result of the last examineFont call: a new list holding the same status objects
        /// that call saved, in the order they were saved.
        /// </summary>
        public List<FXStatus> fontStatusList;
        /// <summary>
        /// Result codes of every examine method; with only 0 and 1 in use, OR-ing two results gives
        /// kError when either one is kError.
        /// </summary>
        public const int kNoError = 0;
        public const int kError = 1;
        /// <summary>
        /// Status under construction; a reader sets its fields and then saveCurrentStatus moves it
        /// into statusList. It is null until initialize or finalize runs.
        /// </summary>
        private FXStatus currentStatus;
        private const int FR_PRIVATE = 0x10;
        /// <summary>
        /// Statuses saved during the current examineFont call; examineFont replaces it with a new
        /// list at the start of each call.
        /// </summary>
        private List<FXStatus> statusList;

        /// <summary>
        /// Looks up inTag in the font's table directory and checks that table's contents with the
        /// examiner for the tag. A found record with a zero checksum, or an examiner failure, gives
        /// kError; a table offset at or past the end of the stream, or a tag with no examiner such
        /// as hmtx, keeps kNoError. A directory that runs out without the tag gives kNoError,
        /// except when the directory start itself lies past the end of the stream, which gives
        /// kError. The stream position is left wherever the last read stopped.
        /// </summary>
        private int checkOTFtable(BinaryReader bStream, string inTag)
        {
            int result = kNoError;
            long bStreamLen = 0L;
            long pos = 0L;
            long currentPos = 0L;
            short numTables;
            uint checkSum = 0u;
            uint offset = 0u;
            uint length = 0u;
            bool isTag = false;
            // An empty stream skips every step and returns kNoError.
            if (bStream.BaseStream.Length > 0)
            {
                bStreamLen = bStream.BaseStream.Length;
                // numTables is the signed 16-bit count at byte 4; currentPos stays 0, so the
                // directory is always read from the start of the stream.
                bStream.BaseStream.Position = currentPos + 4;
                numTables = this.ReadForHost_Int16(bStream);
                if (numTables > 0)
                {
                    // Directory records start at byte 12 and are 16 bytes each: a 4-byte tag
                    // followed by three 32-bit values.
                    bStream.BaseStream.Position = currentPos + 12;
                    for (uint i = 1; i <= numTables; i++)
                    {
                        // The tag is decoded with the reader's encoding; a BinaryReader built
                        // without one uses UTF-8, which gives the same text as ASCII for
                        // plain-letter tags.
                        if (new string(bStream.ReadChars(4)) == inTag)
                        {
                            checkSum = this.ReadForHost_UInt32(bStream);
                            offset = this.ReadForHost_UInt32(bStream);
                            length = this.ReadForHost_UInt32(bStream);
                            isTag = true;
                            break;
                        }
                        // A non-matching record has already consumed its 4 tag bytes, so adding 12
                        // lands on the next record's tag. The loop stops when that next position
                        // would reach the end of the stream: with a 100-byte stream and pos 90,
                        // 102 >= 100 ends the search.
                        pos = bStream.BaseStream.Position;
                        if (pos + 12 >= bStreamLen)
                        {
                            break;
                        }
                        bStream.BaseStream.Position = pos + 12;
                    }
                    // Every pos stored before a match passed the pos + 12 check, so a found tag
                    // always passes this test.
                    if (isTag && pos < bStreamLen)
                    {
                        // A zero checksum counts as a bad table before any of its data is read.
                        if (checkSum != 0u)
                        {
                            // An offset at or past the end of the stream skips the examiners and
                            // keeps kNoError.
                            if (offset < bStreamLen)
                            {
                                bStream.BaseStream.Position = offset;
                                // ReadBytes returns fewer bytes when the table runs past the end
                                // of the stream, and an array too short for an examiner's fixed
                                // reads makes Array.Copy throw.
                                byte[] data = bStream.ReadBytes((int)length);
                                // Each tag is compared against every name in turn, so only the
                                // matching examiner sets result; an hmtx table is read and simply
                                // given kNoError.
                                if (inTag == "cmap")
                                {
                                    result = this.examineCMAP(data);
                                }
                                if (inTag == "hmtx")
                                {
                                    result = kNoError;
                                }
                                if (inTag == "hhea")
                                {
                                    result = this.examineHHEA(data);
                                }
                                if (inTag == "maxp")
                                {
                                    result = this.examineMAXP(data);
                                }
                            }
                        }
                        else
                        {
                            result = kError;
                        }
                    }
                    else if (pos > bStreamLen)
                    {
                        result = kError;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Removes every NUL character and keeps the rest in order. Name strings stored as two-byte
        /// big-endian characters decode under UTF-8 with a NUL before each ASCII letter, so the
        /// bytes 00 41 00 42 decode to NUL, A, NUL, B and come out as AB.
        /// </summary>
        private string doubleToSingleConversion(char[] srcDouble)
        {
            // tempDest is sized for the case of no NULs; index counts the kept characters and then
            // sizes the final copy.
            char[] tempDest = new char[srcDouble.Length];
            int index = 0;
            for (int i = 0; i < srcDouble.Length; i++)
            {
                char inChar = srcDouble[i];
                if (inChar != '\0')
                {
                    tempDest[index] = inChar;
                    index++;
                }
            }
            char[] strippedDest = new char[index];
            Array.Copy(tempDest, strippedDest, strippedDest.Length);
            return new string(strippedDest);
        }

        /// <summary>
        /// Checks the start of a cmap table. It reads, big-endian, the 16-bit version and table
        /// count and then the first encoding record's two 16-bit fields and its 32-bit offset, 12
        /// bytes in all; only the last two values decide the result, giving kError when the second
        /// 16-bit field exceeds 255 or the offset exceeds the table length. Data shorter than 12
        /// bytes makes Array.Copy throw, which reaches the catch in examineOTF.
        /// </summary>
        private int examineCMAP(byte[] data)
        {
            int result = kNoError;
            int pos = 0;
            byte[] version = new byte[2];
            Array.Copy(data, pos, version, 0, 2);
            // Each field is copied out and reversed on a little-endian host so BitConverter reads
            // the file's big-endian order: bytes 00 03 become 3.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(version);
            }
            ushort version_num = BitConverter.ToUInt16(version, 0);
            pos += 2;
            byte[] num_tables = new byte[2];
            Array.Copy(data, pos, num_tables, 0, 2);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(num_tables);
            }
            ushort num_tables_num = BitConverter.ToUInt16(num_tables, 0);
            pos += 2;
            byte[] encoding_id = new byte[2];
            Array.Copy(data, pos, encoding_id, 0, 2);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(encoding_id);
            }
            ushort encoding_id_num = BitConverter.ToUInt16(encoding_id, 0);
            pos += 2;
            byte[] encoding_id2 = new byte[2];
            Array.Copy(data, pos, encoding_id2, 0, 2);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(encoding_id2);
            }
            ushort encoding_id2_num = BitConverter.ToUInt16(encoding_id2, 0);
            pos += 2;
            byte[] offset_subtable = new byte[4];
            Array.Copy(data, pos, offset_subtable, 0, 4);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(offset_subtable);
            }
            uint offset_subtable_num = BitConverter.ToUInt32(offset_subtable, 0);
            // Example: a 20-byte table whose offset field reads 28 gives kError, while an offset
            // of 12 with a second field of 1 passes.
            if (encoding_id2_num > 255 || offset_subtable_num > data.Length)
            {
                result = kError;
            }
            return result;
        }

        /// <summary>
        /// Entry point for one file. It starts a fresh statusList, runs the reader for
        /// fontFile.fontType and returns that reader's kNoError or kError. A font type with no case
        /// here saves nothing and returns kNoError, so fontStatusList comes back empty.
        /// currentStatus must already exist through initialize or finalize.
        /// </summary>
        public int examineFont(FXFontFile fontFile)
        {
            this.statusList = new List<FXStatus>();
            int returnValue = kNoError;
            switch (fontFile.fontType)
            {
                case FontType.Bitmap:
                    returnValue = this.examinePFM(fontFile);
                    break;

                case FontType.PostScript1:
                    // Type 1 files are told apart only by extension, compared after lower-casing,
                    // so FONT.PFA goes to examinePFA and any other extension, including none, goes
                    // to examinePFB.
                    if (Path.GetExtension(fontFile.filePath).ToLower() == ".pfa")
                    {
                        returnValue = this.examinePFA(fontFile);
                    }
                    else
                    {
                        returnValue = this.examinePFB(fontFile);
                    }
                    break;

                // Single OpenType and TrueType files go through the same directory-based reader.
                case FontType.OpenType:
                    returnValue = this.examineOTF(fontFile);
                    break;

                case FontType.TrueType:
                    returnValue = this.examineOTF(fontFile);
                    break;

                case FontType.TrueTypeCollection:
                    returnValue = this.examineTTC(fontFile);
                    break;
            }

            // The public list is replaced on every call, so a file that saved no status leaves it
            // empty rather than holding the previous file's statuses.
            this.fontStatusList = this.statusList.ToList();
            return returnValue;
        }

        /// <summary>
        /// Checks the hhea table's leading 32-bit version. After the four bytes are reversed on a
        /// little-endian host, index 2 holds the high 16 bits: bytes 00 01 00 00 reverse to 00 00
        /// 01 00, and ToUInt16 at index 2 reads 1, so the check passes. Any other high half gives
        /// kError; the low half does not affect the result. Fewer than four bytes make Array.Copy
        /// throw.
        /// </summary>
        private int examineHHEA(byte[] data)
        {
            int returnValue = kNoError;
            int pos = 0;
            byte[] version = new byte[4];
            Array.Copy(data, pos, version, 0, 4);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(version);
            }
            ushort version_major = BitConverter.ToUInt16(version, 2);
            ushort version_minor = BitConverter.ToUInt16(version, 0);
            if (version_major != 1)
            {
                returnValue = kError;
            }
            return returnValue;
        }

        /// <summary>
        /// Checks the maxp table's 32-bit version with the same byte handling as examineHHEA: the
        /// table passes when the high 16 bits equal 1 or the low 16 bits, read from index 0 of the
        /// reversed array, equal 5, and fails otherwise. Bytes 00 01 00 00 give a high half of 1
        /// and pass.
        /// </summary>
        private int examineMAXP(byte[] data)
        {
            int returnValue = kNoError;
            int pos = 0;
            byte[] version = new byte[4];
            Array.Copy(data, pos, version, 0, 4);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(version);
            }
            ushort version_major = BitConverter.ToUInt16(version, 2);
            ushort version_minor = BitConverter.ToUInt16(version, 0);
            if (version_major == 1 || version_minor == 5)
            {
                returnValue = kNoError;
            }
            else
            {
                returnValue = kError;
            }
            return returnValue;
        }

        private int examineOTF(FXFontFile fontFile)
        {
            int returnValue = kNoError;
            bool hasFullName = false;
            bool hasPSName = false;
            bool hasFamily = false;
            bool hasCopyright = false;
            short numTables;
            short numRecords = 0;
            short stringStorageOffset = 0;
            short NameID = 0;
            short recordLength = 0;
            short recordOffset = 0;
            uint nt_offset = 0u;
            string copyrightInfo = "";
            string fontName = "";
            string fontPSName = "";
            string fontFamily = "";
            string ver = "";
            byte[] tag;
            int j = 0;
            // A missing file goes on to the open, whose exception the catch below reports.
            if (!File.Exists(fontFile.filePath) || new FileInfo(fontFile.filePath).Length > 0L)
            {
                try
                {
                    // The file is opened read-only with FileShare.Read, so other readers may hold
                    // it open, but a process holding it open for writing makes the open throw into
                    // the catch.
                    using (BinaryReader bStream = new BinaryReader(File.Open(fontFile.filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                    {
                        bStream.BaseStream.Position = 0L;
                        // The first four bytes are the font's version tag and are not checked;
                        // reading them moves the position to the table count at byte 4.
                        tag = bStream.ReadBytes(4);
                        if (returnValue == kNoError)
                        {
                            numTables = this.ReadForHost_Int16(bStream);
                        }
                        else
                        {
                            numTables = 0;
                        }
                        // A count of zero, or a negative one from a value above 32767 in the
                        // signed short, marks the file as an error and skips the name lookup.
                        if (numTables > 0)
                        {
                            // j walks the 16-byte directory records from byte 12; the record for
                            // the third table starts at 12 + 2 * 16 = 44.
                            j = 12;
                            for (short i = 1; i <= numTables; i++)
                            {
                                bStream.BaseStream.Position = j;
                                tag = bStream.ReadBytes(4);
                                // Of the three values after the tag, only the middle one, the
                                // table offset, is kept; the others are read only to consume them.
                                // If no record is named name, nt_offset stays 0 and all names stay
                                // empty.
                                if (Encoding.ASCII.GetString(tag) == "name")
                                {
                                    this.ReadForHost_UInt32(bStream);
                                    nt_offset = this.ReadForHost_UInt32(bStream);
                                    this.ReadForHost_UInt32(bStream);
                                    break;
                                }
                                j += 16;
                            }
                        }
                        else
                        {
                            returnValue = kError;
                        }
                        // A zero nt_offset means no name record was found, and an empty directory
                        // has already set kError; either way the names stay empty and the cmap and
                        // hhea checks below are skipped.
                        if (nt_offset > 0u && returnValue != kError)
                        {
                            // Adding 2 passes the name table's format field, leaving the record
                            // count and the string storage offset, both read as signed 16-bit
                            // values.
                            bStream.BaseStream.Position = nt_offset + 2u;
                            numRecords = this.ReadForHost_Int16(bStream);
                            stringStorageOffset = this.ReadForHost_Int16(bStream);
                            // Each name record is six 16-bit values: the first three are consumed
                            // without use, then come the name ID, the string's byte length and its
                            // offset within string storage.
                            for (short i = 1; i <= numRecords; i++)
                            {
                                this.ReadForHost_Int16(bStream);
                                this.ReadForHost_Int16(bStream);
                                this.ReadForHost_Int16(bStream);
                                NameID = this.ReadForHost_Int16(bStream);
                                recordLength = this.ReadForHost_Int16(bStream);
                                recordOffset = this.ReadForHost_Int16(bStream);
                                if (NameID == 0 || NameID == 7)
                                {
                                    if (!hasCopyright)
                                    {
                                        // The record position is saved and restored around the
                                        // string read so the loop continues with the next record.
                                        // The string lies at nt_offset + stringStorageOffset +
                                        // recordOffset: a name table at 500 with storage at 66 and
                                        // a record offset of 10 is read from byte 576.
                                        long tempPos = bStream.BaseStream.Position;
                                        bStream.BaseStream.Position = nt_offset + stringStorageOffset + recordOffset;
                                        // At most 255 bytes are read. A length above 32767 is
                                        // negative in the signed short, and ReadBytes then throws,
                                        // which the catch records as a file access error.
                                        j = recordLength;
                                        if (j > 255)
                                        {
                                            j = 255;
                                        }
                                        tag = bStream.ReadBytes(j);
                                        // Decoding the raw bytes as UTF-8 and then dropping NULs
                                        // turns two-byte strings of ASCII letters into plain text.
                                        copyrightInfo = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                        bStream.BaseStream.Position = tempPos;
                                        hasCopyright = true;
                                    }
                                }
                                else if (NameID == 1)
                                {
                                    long tempPos = bStream.BaseStream.Position;
                                    bStream.BaseStream.Position = nt_offset + stringStorageOffset + recordOffset;
                                    j = recordLength;
                                    if (j > 255)
                                    {
                                        j = 255;
                                    }
                                    tag = bStream.ReadBytes(j);
                                    fontFamily = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                    bStream.BaseStream.Position = tempPos;
                                    hasFamily = true;
                                }
                                else if (NameID == 4)
                                {
                                    long tempPos = bStream.BaseStream.Position;
                                    bStream.BaseStream.Position = nt_offset + stringStorageOffset + recordOffset;
                                    j = recordLength;
                                    if (j > 255)
                                    {
                                        j = 255;
                                    }
                                    tag = bStream.ReadBytes(j);
                                    fontName = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                    bStream.BaseStream.Position = tempPos;
                                    hasFullName = true;
                                }
                                else if (NameID == 5)
                                {
                                    long tempPos = bStream.BaseStream.Position;
                                    bStream.BaseStream.Position = nt_offset + stringStorageOffset + recordOffset;
                                    j = recordLength;
                                    if (j > 255)
                                    {
                                        j = 255;
                                    }
                                    tag = bStream.ReadBytes(j);
                                    ver = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                    bStream.BaseStream.Position = tempPos;
                                }
                                else if (NameID == 6)
                                {
                                    long tempPos = bStream.BaseStream.Position;
                                    bStream.BaseStream.Position = nt_offset + stringStorageOffset + recordOffset;
                                    j = recordLength;
                                    if (j > 255)
                                    {
                                        j = 255;
                                    }
                                    tag = bStream.ReadBytes(j);
                                    fontPSName = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                    bStream.BaseStream.Position = tempPos;
                                    hasPSName = true;
                                }
                                if (hasFullName && hasPSName && hasFamily && hasCopyright)
                                {
                                    break;
                                }
                            }
                            // Both table checks always run because the non-short-circuit operator
                            // evaluates both sides.
                            if (returnValue == kNoError)
                            {
                                // Either check failing, cmap or hhea, reports "Bad Table Data".
                                returnValue = checkOTFtable(bStream, "cmap") | checkOTFtable(bStream, "hhea");
                            }
                            bStream.Close();
                        }
                        if (fontPSName == "")
                        {
                            fontPSName = "<none>";
                        }
                        if (ver == "")
                        {
                            ver = "<none>";
                        }
                        // Size, style and ID get fixed values because this reader does not read
                        // them from the file.
                        currentStatus.fontName = fontName;
                        currentStatus.copyright = copyrightInfo;
                        currentStatus.familyName = fontFamily;
                        currentStatus.fontPath = fontFile.filePath;
                        currentStatus.fontType = fontFile.fontType;
                        currentStatus.fontVersion = ver;
                        currentStatus.PSname = fontPSName;
                        currentStatus.fontSize = 0;
                        currentStatus.fontStyle = "Plain";
                        currentStatus.fontID = 0;
                        // Only an empty directory and the cmap and hhea checks set returnValue
                        // here, and all of them are recorded as a file structure error.
                        if (returnValue != kNoError)
                        {
                            currentStatus.setFontError(DiagnosisType.kFileStructure);
                            currentStatus.setFontErrorInfo("Bad Table Data");
                        }
                        saveCurrentStatus();
                    }
                }
                catch (Exception ex2)
                {
                    // Any exception from opening or parsing ends here, including the ones
                    // BitConverter and Array.Copy throw on data cut short by the end of the file.
                    // A file carrying the System attribute also prints a console line before the
                    // status is filled.
                    if (File.Exists(fontFile.filePath) && (File.GetAttributes(fontFile.filePath) & FileAttributes.System) == FileAttributes.System)
                    {
                        Console.WriteLine("read-only file");
                    }
                    returnValue = kError;
                    // The file name fills both name fields, while ver keeps whatever the name
                    // table supplied before the failure.
                    currentStatus.fontName = Path.GetFileName(fontFile.filePath);
                    currentStatus.familyName = Path.GetFileName(fontFile.filePath);
                    currentStatus.fontPath = fontFile.filePath;
                    currentStatus.fontType = fontFile.fontType;
                    currentStatus.fontVersion = ver;
                    currentStatus.PSname = "<none>";
                    currentStatus.fontSize = 0;
                    currentStatus.fontStyle = "Plain";
                    currentStatus.fontID = 0;
                    currentStatus.setFontError(DiagnosisType.kFileAccess);
                    // The message is prefixed with "File Error:", while the other readers store
                    // the exception message alone.
                    currentStatus.setFontErrorInfo("File Error:" + ex2.Message);
                    saveCurrentStatus();
                }
            }
            else
            {
                // An existing empty file gets a structure error status with version "0".
                currentStatus.fontName = Path.GetFileName(fontFile.filePath);
                currentStatus.familyName = Path.GetFileName(fontFile.filePath);
                currentStatus.fontPath = fontFile.filePath;
                currentStatus.fontType = fontFile.fontType;
                currentStatus.fontVersion = "0";
                currentStatus.PSname = "<none>";
                currentStatus.fontSize = 0;
                currentStatus.fontStyle = "Plain";
                currentStatus.fontID = 0;
                currentStatus.setFontError(DiagnosisType.kFileStructure);
                currentStatus.setFontErrorInfo("Bad Table Data");
                saveCurrentStatus();
            }
            return returnValue;
        }

        private int examinePFA(FXFontFile fontFile)
        {
            int returnValue = kNoError;
            string fontVersion = "0";
            string copyright = "";
            string errInfo = "Bad Table Data";
            Tuple<string, string> retVal = this.getPFA_Data(fontFile, DataTypeKey.PSName);
            string fontPSname = retVal.Item1;
            errInfo = retVal.Item2;
            DiagnosisType errDiag = DiagnosisType.kTotalTestCount;
            // An empty name with the default message means the text was read but held no FontName
            // entry, which ends as a file structure error; the file name then fills the PostScript
            // name.
            if (fontPSname == "")
            {
                returnValue = kError;
                fontPSname = Path.GetFileName(fontFile.filePath);
                // An empty message alongside an empty name is recorded under the file access
                // category, and so is the message of a file that could not be read.
                if (errInfo == "")
                {
                    errInfo = "Bad Table Data";
                    errDiag = DiagnosisType.kFileAccess;
                }
                else if (errInfo != "Bad Table Data")
                {
                    errDiag = DiagnosisType.kFileAccess;
                }
            }
            else
            {
                // The version is looked up only when a name was found. Its absence leaves
                // getPFA_Data's "Bad Table Data" in errInfo, which counts as an error here with
                // version "0" and, through the unchanged marker, kFileStructure.
                retVal = this.getPFA_Data(fontFile, DataTypeKey.Version);
                fontVersion = retVal.Item1;
                errInfo = retVal.Item2;
                if (errInfo != "")
                {
                    returnValue = kError;
                    fontVersion = "0";
                }
            }
            retVal = this.getPFA_Data(fontFile, DataTypeKey.Copyright);
            copyright = retVal.Item1;
            currentStatus.fontName = (fontPSname == "<none>") ? Path.GetFileName(fontFile.filePath) : fontPSname;
            currentStatus.fontPath = fontFile.filePath;
            currentStatus.copyright = copyright;
            currentStatus.fontType = fontFile.fontType;
            currentStatus.fontVersion = fontVersion;
            currentStatus.PSname = fontPSname;
            // The PostScript name also fills the family name, as the text is not searched for a
            // separate family.
            currentStatus.familyName = fontPSname;
            currentStatus.fontSize = 0;
            currentStatus.fontStyle = "Plain";
            currentStatus.fontID = 0;
            // errInfo holds the message of the lookup that ran last: the name lookup or, after a
            // name was found, the version lookup.
            if (returnValue != kNoError)
            {
                if (errDiag != DiagnosisType.kTotalTestCount)
                {
                    currentStatus.setFontError(errDiag);
                }
                else
                {
                    currentStatus.setFontError(DiagnosisType.kFileStructure);
                }
                currentStatus.setFontErrorInfo(errInfo);
            }
            saveCurrentStatus();
            return returnValue;
        }

        private int examinePFB(FXFontFile fontFile)
        {
            int returnValue = kNoError;
            string fontVersion = "0";
            string errInfo = "Bad Table Data";
            Tuple<string, string, DiagnosisType> retVal = this.getPFB_PSName(fontFile);
            string fontPSname = retVal.Item1;
            errInfo = retVal.Item2;
            DiagnosisType errDiag = retVal.Item3;
            if (fontPSname == "")
            {
                returnValue = kError;
                fontPSname = Path.GetFileName(fontFile.filePath);
                if (errInfo == "")
                {
                    errInfo = "Bad Table Data";
                }
            }
            else
            {
                Tuple<string, string> versionVal = this.getPFB_Version(fontFile);
                fontVersion = versionVal.Item1;
                errInfo = versionVal.Item2;
                if (errInfo != "")
                {
                    returnValue = kError;
                    fontVersion = "0";
                }
            }
            currentStatus.fontName = (fontPSname == "<none>") ? Path.GetFileName(fontFile.filePath) : fontPSname;
            currentStatus.fontPath = fontFile.filePath;
            currentStatus.fontType = fontFile.fontType;
            currentStatus.fontVersion = fontVersion;
            currentStatus.PSname = fontPSname;
            currentStatus.familyName = fontPSname;
            currentStatus.fontSize = 0;
            currentStatus.fontStyle = "Plain";
            currentStatus.fontID = 0;
            if (returnValue != kNoError)
            {
                if (errDiag != DiagnosisType.kTotalTestCount)
                {
                    currentStatus.setFontError(errDiag);
                }
                else
                {
                    currentStatus.setFontError(DiagnosisType.kFileStructure);
                }
                currentStatus.setFontErrorInfo(errInfo);
            }
            saveCurrentStatus();
            return returnValue;
        }

        /// <summary>
        /// Reads a PFM metrics file with the reader's little-endian reads. It checks the 32-bit
        /// size at byte 2 against the file length, a NUL-terminated string from byte 6 of at most
        /// 61 characters, and fixed values in fields from byte 66, taking italic and bold from two
        /// of them. getPFM_PSName then supplies the name, and its error, if any, replaces the
        /// message and category of a structure failure.
        /// </summary>
        private int examinePFM(FXFontFile fontFile)
        {
            int returnValue = kNoError;
            short versionNum = 0;
            string typeFamily = "<none>";
            string copyright = "";
            string fontStyle = "Plain";
            string errInfo = "Bad Table Data";
            DiagnosisType errDiag = DiagnosisType.kTotalTestCount;
            try
            {
                using (BinaryReader bStream = new BinaryReader(File.Open(fontFile.filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    // The length is cast to int for comparison with the stored 32-bit size.
                    int bStreamLen = (int)bStream.BaseStream.Length;
                    bStream.BaseStream.Position = 0L;
                    // The version is little-endian, so bytes 00 01 give 256, and it is stored as a
                    // decimal string.
                    versionNum = bStream.ReadInt16();
                    int length = 0;
                    length = bStream.ReadInt32();
                    // Example: a 1,200-byte file passes only when bytes 2 to 5 read 1200.
                    if (length != bStreamLen)
                    {
                        returnValue = kError;
                    }
                    else
                    {
                        bStream.BaseStream.Position = 6L;
                        // ReadChar decodes with UTF-8 and throws EndOfStreamException when the
                        // string runs to the end of the file, which the catch records as a file
                        // access error.
                        char inChar = bStream.ReadChar();
                        while (inChar != '\0')
                        {
                            copyright += inChar.ToString();
                            inChar = bStream.ReadChar();
                        }
                        // Strings of 61 characters or fewer pass.
                        if (copyright.Length > 61)
                        {
                            returnValue = kError;
                        }
                        else
                        {
                            // From byte 66 the reads follow a fixed layout: 16-bit values at 66,
                            // 68, 70 and 72, three more at 74 to 78, a byte at 80, bytes at 81 and
                            // 82, a 16-bit value at 83, then further fields ending with bytes at
                            // 95 and 96. Reads whose value is overwritten only move the position.
                            bStream.BaseStream.Position = 66L;
                            length = bStream.ReadInt16();
                            // The value at 66 must be 0 or 129; any other value is a structure
                            // error and skips the remaining checks.
                            switch (length)
                            {
                                case 0:
                                case 129:
                                    {
                                        length = bStream.ReadInt16();
                                        length = bStream.ReadInt16();
                                        // The value at 70 must be 0 or 300; the one at 68 is not
                                        // checked.
                                        switch (length)
                                        {
                                            case 0:
                                            case 300:
                                                {
                                                    length = bStream.ReadInt16();
                                                    // The value at 72 must also be 0 or 300.
                                                    switch (length)
                                                    {
                                                        case 0:
                                                        case 300:
                                                            {
                                                                length = bStream.ReadInt16();
                                                                length = bStream.ReadInt16();
                                                                length = bStream.ReadInt16();
                                                                length = bStream.ReadByte();
                                                                // A non-zero byte at 80 makes the style Italic.
                                                                if (length != 0)
                                                                {
                                                                    fontStyle = "Italic";
                                                                }
                                                                length = bStream.ReadByte();
                                                                length = bStream.ReadByte();
                                                                length = bStream.ReadInt16();
                                                                // A 16-bit value of 700 or more at 83 adds Bold:
                                                                // italic with 700 gives "Bold, Italic", while 400
                                                                // leaves "Plain" or "Italic".
                                                                if (length >= 700)
                                                                {
                                                                    if (fontStyle == "Italic")
                                                                    {
                                                                        fontStyle = "Bold, Italic";
                                                                    }
                                                                    else
                                                                    {
                                                                        fontStyle = "Bold";
                                                                    }
                                                                }
                                                                length = bStream.ReadByte();
                                                                length = bStream.ReadInt16();
                                                                length = bStream.ReadInt16();
                                                                length = bStream.ReadByte();
                                                                length = bStream.ReadInt16();
                                                                length = bStream.ReadInt16();
                                                                length = bStream.ReadByte();
                                                                length = bStream.ReadByte();
                                                                // The byte at 96 must be 0 or 255.
                                                                switch (length)
                                                                {
                                                                    case 0:
                                                                    case 255:
                                                                        break;
                                                                    default:
                                                                        returnValue = kError;
                                                                        break;
                                                                }
                                                                break;
                                                            }
                                                        default:
                                                            returnValue = kError;
                                                            break;
                                                    }
                                                    break;
                                                }
                                            default:
                                                returnValue = kError;
                                                break;
                                        }
                                        break;
                                    }
                                default:
                                    returnValue = kError;
                                    break;
                            }
                        }
                    }
                    bStream.Close();
                    // The name lookup runs whether or not the structure checks passed: a structure
                    // failure followed by a good name keeps "Bad Table Data" and kFileStructure,
                    // while a failed name lookup replaces both with its own message and category.
                    Tuple<string, string, DiagnosisType> retVal = this.getPFM_PSName(fontFile);
                    typeFamily = retVal.Item1;
                    if (retVal.Item2 != "")
                    {
                        returnValue = kError;
                        errInfo = retVal.Item2;
                        errDiag = retVal.Item3;
                    }
                }
            }
            catch (Exception ex)
            {
                returnValue = kError;
                errInfo = ex.Message;
                errDiag = DiagnosisType.kFileAccess;
            }
            currentStatus.fontName = (typeFamily == "<none>") ? Path.GetFileName(fontFile.filePath) : typeFamily;
            currentStatus.fontPath = fontFile.filePath;
            currentStatus.fontType = fontFile.fontType;
            currentStatus.fontVersion = versionNum.ToString();
            currentStatus.PSname = typeFamily;
            currentStatus.familyName = typeFamily;
            currentStatus.fontSize = 0;
            currentStatus.fontStyle = fontStyle;
            currentStatus.fontID = 0;
            if (returnValue != kNoError)
            {
                if (errDiag != DiagnosisType.kTotalTestCount)
                {
                    currentStatus.setFontError(errDiag);
                }
                else
                {
                    currentStatus.setFontError(DiagnosisType.kFileStructure);
                }
                currentStatus.setFontErrorInfo(errInfo);
            }
            saveCurrentStatus();
            return returnValue;
        }

        /// <summary>
        /// Reads a TrueType collection: checks the ttcf header, reads up to 999 member offsets and,
        /// for each member, finds its name table and saves one status carrying the member's index,
        /// so a collection of three fonts adds three statuses. A member without a full name or
        /// PostScript name gets the file name and a structure error and makes the call return
        /// kError. An exception anywhere adds one file access status after those already saved.
        /// </summary>
        private int examineTTC(FXFontFile fontFile)
        {
            int returnValue = kNoError;
            int nameError = kNoError;
            bool hasFullName = false;
            bool hasPSName = false;
            bool hasStyle = false;
            bool hasCopyright = false;
            short numTables;
            short numRecords = 0;
            short stringStorageOffset = 0;
            short NameID = 0;
            short recordLength = 0;
            short recordOffset = 0;
            uint numFonts = 0u;
            uint offset = 0u;
            string fontName = "";
            string fontPSName = "";
            string fontFamily = "";
            string ver = "";
            string copyrightInfo = "";
            string fontStyle = "";
            byte[] tag;
            List<int> offsetTable;
            long FSLoc = 0L;
            long tempPos = 0L;
            int length = 0;
            try
            {
                using (BinaryReader bStream = new BinaryReader(File.Open(fontFile.filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    bStream.BaseStream.Position = 0L;
                    tag = bStream.ReadBytes(4);
                    // The header tag is compared as ASCII; anything else records a single
                    // structure error for the file.
                    if (Encoding.ASCII.GetString(tag) == "ttcf")
                    {
                        // The two 16-bit version halves are consumed unread; numFonts follows at
                        // byte 8 and each member's 32-bit offset from byte 12.
                        ReadForHost_UInt16(bStream);
                        ReadForHost_UInt16(bStream);
                        numFonts = ReadForHost_UInt32(bStream);
                        // A count of 0, or of 1000 and above, skips all members and saves no
                        // status for the file.
                        if (numFonts > 0u && numFonts < 1000u)
                        {
                            offsetTable = new List<int>();
                            // short i counts up to numFonts, which the range check keeps below
                            // 1000.
                            for (short i = 0; i < numFonts; i++)
                            {
                                // Offsets are cast to int, so a value above int.MaxValue turns
                                // negative and setting Position with it throws into the catch.
                                offsetTable.Add((int)ReadForHost_UInt32(bStream));
                            }
                            for (int i = 0; i < offsetTable.Count; i++)
                            {
                                int fontOffset = offsetTable[i];
                                // The member's 4-byte version tag is skipped, leaving the position
                                // on its table count at fontOffset + 4; its directory starts at
                                // fontOffset + 12, so for a member at 1,000 the first record is at
                                // 1,012.
                                bStream.BaseStream.Position = fontOffset;
                                bStream.ReadChars(4);
                                // nameError is this font's own flag, so a font that failed
                                // earlier does not stop this one's tables being read.
                                if (nameError == kNoError)
                                {
                                    numTables = ReadForHost_Int16(bStream);
                                }
                                else
                                {
                                    numTables = 0;
                                }
                                if (numTables > 0)
                                {
                                    FSLoc = fontOffset + 12;
                                    // Same 16-byte record walk as in examineOTF, counted from this
                                    // member's start.
                                    for (short t = 1; t <= numTables; t++)
                                    {
                                        bStream.BaseStream.Position = FSLoc;
                                        if (new string(bStream.ReadChars(4)) == "name")
                                        {
                                            ReadForHost_UInt32(bStream);
                                            offset = ReadForHost_UInt32(bStream);
                                            ReadForHost_UInt32(bStream);
                                            break;
                                        }
                                        FSLoc += 16;
                                    }
                                }
                                else
                                {
                                    nameError = kError;
                                }
                                // offset is cleared after each member, so a member without a name
                                // table reads no names instead of reusing the previous member's.
                                if (offset > 0u && nameError != kError)
                                {
                                    FSLoc = 0;
                                    bStream.BaseStream.Position = offset + 2u;
                                    numRecords = ReadForHost_Int16(bStream);
                                    stringStorageOffset = ReadForHost_Int16(bStream);
                                    // Record layout and string addressing match examineOTF, with
                                    // name ID 2 adding the style.
                                    for (short r = 1; r <= numRecords; r++)
                                    {
                                        ReadForHost_Int16(bStream);
                                        ReadForHost_Int16(bStream);
                                        ReadForHost_Int16(bStream);
                                        NameID = ReadForHost_Int16(bStream);
                                        recordLength = ReadForHost_Int16(bStream);
                                        recordOffset = ReadForHost_Int16(bStream);
                                        // Here hasCopyright is set for every ID 0 or 7 record, but
                                        // the text still comes only from the first.
                                        if (NameID == 0 || NameID == 7)
                                        {
                                            if (!hasCopyright)
                                            {
                                                tempPos = bStream.BaseStream.Position;
                                                bStream.BaseStream.Position = offset + stringStorageOffset + recordOffset;
                                                length = recordLength;
                                                if (length > 255)
                                                {
                                                    length = 255;
                                                }
                                                tag = bStream.ReadBytes(length);
                                                copyrightInfo = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                                bStream.BaseStream.Position = tempPos;
                                            }
                                            hasCopyright = true;
                                        }
                                        else if (NameID == 1)
                                        {
                                            tempPos = bStream.BaseStream.Position;
                                            bStream.BaseStream.Position = offset + stringStorageOffset + recordOffset;
                                            length = recordLength;
                                            if (length > 255)
                                            {
                                                length = 255;
                                            }
                                            tag = bStream.ReadBytes(length);
                                            fontFamily = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                            bStream.BaseStream.Position = tempPos;
                                        }
                                        else if (NameID == 2)
                                        {
                                            tempPos = bStream.BaseStream.Position;
                                            bStream.BaseStream.Position = offset + stringStorageOffset + recordOffset;
                                            length = recordLength;
                                            if (length > 255)
                                            {
                                                length = 255;
                                            }
                                            tag = bStream.ReadBytes(length);
                                            fontStyle = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                            bStream.BaseStream.Position = tempPos;
                                            hasStyle = true;
                                        }
                                        else if (NameID == 4)
                                        {
                                            tempPos = bStream.BaseStream.Position;
                                            bStream.BaseStream.Position = offset + stringStorageOffset + recordOffset;
                                            length = recordLength;
                                            if (length > 255)
                                            {
                                                length = 255;
                                            }
                                            tag = bStream.ReadBytes(length);
                                            fontName = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                            bStream.BaseStream.Position = tempPos;
                                            hasFullName = true;
                                        }
                                        else if (NameID == 5)
                                        {
                                            tempPos = bStream.BaseStream.Position;
                                            bStream.BaseStream.Position = offset + stringStorageOffset + recordOffset;
                                            length = recordLength;
                                            if (length > 255)
                                            {
                                                length = 255;
                                            }
                                            tag = bStream.ReadBytes(length);
                                            ver = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                            bStream.BaseStream.Position = tempPos;
                                        }
                                        else if (NameID == 6)
                                        {
                                            tempPos = bStream.BaseStream.Position;
                                            bStream.BaseStream.Position = offset + stringStorageOffset + recordOffset;
                                            length = recordLength;
                                            if (length > 255)
                                            {
                                                length = 255;
                                            }
                                            tag = bStream.ReadBytes(length);
                                            fontPSName = doubleToSingleConversion(Encoding.UTF8.GetString(tag).ToCharArray());
                                            bStream.BaseStream.Position = tempPos;
                                            hasPSName = true;
                                        }
                                        // This early exit also waits for style and a non-empty
                                        // version; the family has no flag and comes from the last
                                        // ID 1 record seen before the exit.
                                        if (hasCopyright && hasFullName && hasPSName && hasStyle && ver.Length > 0)
                                        {
                                            break;
                                        }
                                    }
                                }
                                // An empty full name or PostScript name is an error for this
                                // member only, since nameError is reset after saving.
                                if (fontName == "")
                                {
                                    fontName = Path.GetFileName(fontFile.filePath);
                                    nameError = kError;
                                }
                                if (fontPSName == "")
                                {
                                    fontPSName = Path.GetFileName(fontFile.filePath);
                                    nameError = kError;
                                }
                                currentStatus.copyright = copyrightInfo;
                                currentStatus.fontName = fontName;
                                currentStatus.familyName = fontFamily;
                                currentStatus.fontPath = fontFile.filePath;
                                currentStatus.fontType = fontFile.fontType;
                                currentStatus.fontVersion = ver;
                                currentStatus.PSname = fontPSName;
                                currentStatus.fontSize = 0;
                                currentStatus.fontStyle = fontStyle;
                                currentStatus.fontID = 0;
                                // index is the member's position in the offset list, 0 for the
                                // first.
                                currentStatus.index = i;
                                if (nameError != kNoError)
                                {
                                    currentStatus.setFontError(DiagnosisType.kFileStructure);
                                    currentStatus.setFontErrorInfo("Bad Table Data");
                                    returnValue = kError;
                                }
                                saveCurrentStatus();
                                // The per-font fields are cleared so the next member font starts
                                // empty.
                                fontName = "";
                                fontFamily = "";
                                offset = 0u;
                                fontPSName = "";
                                ver = "";
                                copyrightInfo = "";
                                fontStyle = "";
                                hasPSName = false;
                                hasFullName = false;
                                hasStyle = false;
                                hasCopyright = false;
                                nameError = kNoError;
                            }
                        }
                    }
                    else
                    {
                        // A file without the collection header still produces one status, named
                        // after the file, with a structure error.
                        currentStatus.fontName = Path.GetFileName(fontFile.filePath);
                        currentStatus.familyName = fontFamily;
                        currentStatus.fontPath = fontFile.filePath;
                        currentStatus.fontType = fontFile.fontType;
                        currentStatus.fontVersion = ver;
                        currentStatus.PSname = "<none>";
                        currentStatus.fontSize = 0;
                        currentStatus.fontStyle = "Plain";
                        currentStatus.fontID = 0;
                        currentStatus.setFontError(DiagnosisType.kFileStructure);
                        currentStatus.setFontErrorInfo("Bad Table Data");
                        saveCurrentStatus();
                        returnValue = kError;
                    }
                    bStream.Close();
                }
            }
            catch (Exception ex)
            {
                // familyName keeps whatever family the member being read had reached, or is empty.
                currentStatus.fontName = Path.GetFileName(fontFile.filePath);
                currentStatus.familyName = fontFamily;
                currentStatus.fontPath = fontFile.filePath;
                currentStatus.fontType = fontFile.fontType;
                currentStatus.fontVersion = "0";
                currentStatus.PSname = "<none>";
                currentStatus.fontSize = 0;
                currentStatus.fontStyle = "Plain";
                currentStatus.fontID = 0;
                currentStatus.setFontError(DiagnosisType.kFileAccess);
                currentStatus.setFontErrorInfo(ex.Message);
                saveCurrentStatus();
                returnValue = kError;
            }
            return returnValue;
        }

        /// <summary>
        /// Clears both status lists and starts a fresh currentStatus but leaves the option flags
        /// and isInitialized untouched. Being an ordinary method named finalize, it is not a C#
        /// finalizer and runs only when called.
        /// </summary>
        public void finalize()
        {
            this.statusList = new List<FXStatus>();
            this.fontStatusList = new List<FXStatus>();
            this.currentStatus = new FXStatus();
        }

        /// <summary>
        /// Searches a text Type 1 file for the value named by dataKey, trying that key's patterns
        /// in order through findDataString. It returns the value with an empty message when found,
        /// an empty value with "Bad Table Data" when not, and an empty value with the exception
        /// message when the file cannot be read. A key other than the three listed adds no patterns
        /// and ends as not found.
        /// </summary>
        public Tuple<string, string> getPFA_Data(FXFontFile fontFile, DataTypeKey dataKey)
        {
            string datas = "";
            string typeDiagInfo = "Bad Table Data";
            try
            {
                using (BinaryReader bStream = new BinaryReader(File.Open(fontFile.filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    List<Tuple<string, string>> terms = new List<Tuple<string, string>>();
                    if (dataKey == DataTypeKey.Version)
                    {
                        // Each pair is the text to find and the text that ends the value: for
                        // "/version (001.002) readonly def" the second pair yields "001.002".
                        terms.Add(new Tuple<string, string>("Version '", "'"));
                        terms.Add(new Tuple<string, string>("/version (", ")"));
                        terms.Add(new Tuple<string, string>("/version(", ")"));
                    }
                    else if (dataKey == DataTypeKey.Copyright)
                    {
                        terms.Add(new Tuple<string, string>("Copyright '", "'"));
                        terms.Add(new Tuple<string, string>("Copyright (", ")"));
                        terms.Add(new Tuple<string, string>("Copyright(", ")"));
                        terms.Add(new Tuple<string, string>("/Notice (", ")"));
                        terms.Add(new Tuple<string, string>("/Notice(", ")"));
                    }
                    else if (dataKey == DataTypeKey.PSName)
                    {
                        // For "/FontName /MyFont-Bold def" the first pair matches one character
                        // in, after the leading slash, and yields "MyFont-Bold".
                        terms.Add(new Tuple<string, string>("FontName /", " "));
                        terms.Add(new Tuple<string, string>("FontName ", " "));
                        terms.Add(new Tuple<string, string>("FontName ", "\n"));
                    }
                    if (terms.Count > 0)
                    {
                        datas = this.findDataString(bStream, terms);
                    }
                    bStream.Close();
                    // A non-empty value clears the message, which is how callers tell found from
                    // not found.
                    if (datas != "")
                    {
                        typeDiagInfo = "";
                    }
                }
            }
            catch (Exception ex)
            {
                typeDiagInfo = ex.Message;
            }
            return new Tuple<string, string>(datas, typeDiagInfo);
        }

        public Tuple<string, string, DiagnosisType> getPFB_PSName(FXFontFile fontFile)
        {
            string FindTerm = "";
            string sepTerm = "";
            int tempLoc = 0;
            int SLoc = 0;
            string fontPSname = "";
            string errInfo = "Bad Table Data";
            DiagnosisType errDiag = DiagnosisType.kTotalTestCount;
            try
            {
                using (BinaryReader bStream = new BinaryReader(File.Open(fontFile.filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    int bStreamLen = (int)bStream.BaseStream.Length;
                    bStream.BaseStream.Position = 8L;
                    // Only a third of the file length is read, counted from byte 8, so a
                    // 30,000-byte file is searched in bytes 8 to 10,007.
                    byte[] tag = bStream.ReadBytes(bStreamLen / 3);
                    string allTags = Encoding.ASCII.GetString(tag);
                    FindTerm = "/FontName /";
                    sepTerm = " ";
                    // IndexOf starts at 1 and a match must lie past index 0, so text at the very
                    // start is not considered.
                    tempLoc = allTags.IndexOf(FindTerm, 1);
                    if (tempLoc > 0)
                    {
                        tempLoc += FindTerm.Length;
                        SLoc = allTags.IndexOf(sepTerm, tempLoc);
                        fontPSname = allTags.Substring(tempLoc, SLoc - tempLoc);
                        errInfo = "";
                    }
                    else
                    {
                        FindTerm = "/FontName(";
                        sepTerm = ")";
                        tempLoc = allTags.IndexOf(FindTerm, 1);
                        if (tempLoc > 0)
                        {
                            tempLoc += FindTerm.Length;
                            SLoc = allTags.IndexOf(sepTerm, tempLoc);
                            fontPSname = allTags.Substring(tempLoc, SLoc - tempLoc);
                            errInfo = "";
                        }
                        else
                        {
                            FindTerm = "/FontName (";
                            sepTerm = ")";
                            tempLoc = allTags.IndexOf(FindTerm, 1);
                            if (tempLoc > 0)
                            {
                                tempLoc += FindTerm.Length;
                                SLoc = allTags.IndexOf(sepTerm, tempLoc);
                                fontPSname = allTags.Substring(tempLoc, SLoc - tempLoc);
                                errInfo = "";
                            }
                            else
                            {
                                FindTerm = "/FontName/";
                                sepTerm = " ";
                                tempLoc = allTags.IndexOf(FindTerm, 1);
                                if (tempLoc > 0)
                                {
                                    tempLoc += FindTerm.Length;
                                    SLoc = allTags.IndexOf(sepTerm, tempLoc);
                                    fontPSname = allTags.Substring(tempLoc, SLoc - tempLoc);
                                    errInfo = "";
                                }
                            }
                        }
                    }
                    bStream.Close();
                }
            }
            catch (Exception ex)
            {
                fontPSname = "<none>";
                errInfo = ex.Message;
                errDiag = DiagnosisType.kFileAccess;
            }
            return new Tuple<string, string, DiagnosisType>(fontPSname, errInfo, errDiag);
        }

        /// <summary>
        /// Finds the version in the same searched range, with and without a space before the
        /// parenthesis. A missing version is not an error: it returns an empty version and an empty
        /// message. Only an exception, including one from a missing closing parenthesis, returns
        /// "0" with the message.
        /// </summary>
        public Tuple<string, string> getPFB_Version(FXFontFile fontFile)
        {
            string FindTerm = "";
            string sepTerm = "";
            int tempLoc = 0;
            int SLoc = 0;
            string versionString = "";
            string fontVersion = "0";
            string errInfo = "Bad Table Data";
            try
            {
                using (BinaryReader bStream = new BinaryReader(File.Open(fontFile.filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    int bStreamLen = (int)bStream.BaseStream.Length;
                    bStream.BaseStream.Position = 8L;
                    byte[] tag = bStream.ReadBytes(bStreamLen / 3);
                    string allTags = Encoding.ASCII.GetString(tag);
                    FindTerm = "/version (";
                    sepTerm = ")";
                    tempLoc = allTags.IndexOf(FindTerm, 1);
                    if (tempLoc > 0)
                    {
                        tempLoc += FindTerm.Length;
                        SLoc = allTags.IndexOf(sepTerm, tempLoc);
                        versionString = allTags.Substring(tempLoc, SLoc - tempLoc);
                    }
                    else
                    {
                        FindTerm = "/version(";
                        sepTerm = ")";
                        tempLoc = allTags.IndexOf(FindTerm, 1);
                        if (tempLoc > 0)
                        {
                            tempLoc += FindTerm.Length;
                            SLoc = allTags.IndexOf(sepTerm, tempLoc);
                            versionString = allTags.Substring(tempLoc, SLoc - tempLoc);
                        }
                    }
                    bStream.Close();
                }
                // Reached whenever the read finished without an exception, whether or not a
                // version was found.
                fontVersion = versionString;
                errInfo = "";
            }
            catch (Exception ex)
            {
                fontVersion = "0";
                errInfo = ex.Message;
            }
            return new Tuple<string, string>(fontVersion, errInfo);
        }

        private Tuple<string, string, DiagnosisType> getPFM_PSName(FXFontFile fontFile)
        {
            string psname = "";
            int psoffset = 0;
            int returnFlag = 0;
            string errInfo = "Bad Table Data";
            DiagnosisType errDiag = DiagnosisType.kTotalTestCount;
            try
            {
                using (BinaryReader bStream = new BinaryReader(File.Open(fontFile.filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
                {
                    int bStreamLen = (int)bStream.BaseStream.Length;
                    int lastOffsetByte = 139;
                    // 139 + 4 = 143 bytes are needed to hold the offset itself.
                    if (bStreamLen >= 143)
                    {
                        bStream.BaseStream.Position = lastOffsetByte;
                        psoffset = bStream.ReadInt32();
                        // The offset must be at least 1 and below the length: in a 2,000-byte
                        // file, 1,999 is accepted and 2,000 is not.
                        if (psoffset > 0 && psoffset < bStreamLen)
                        {
                            bStream.BaseStream.Position = psoffset;
                        }
                        else
                        {
                            returnFlag = 1;
                        }
                    }
                    else
                    {
                        returnFlag = 1;
                    }
                    if (returnFlag == 0)
                    {
                        // The message is cleared before reading, so an exception while reading
                        // still replaces it with the exception's own message.
                        errInfo = "";
                        char inChar = bStream.ReadChar();
                        while (inChar != '\0')
                        {
                            psname += inChar.ToString();
                            inChar = bStream.ReadChar();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                psname = "<none>";
                errInfo = ex.Message;
                errDiag = DiagnosisType.kFileAccess;
            }
            if (psname == "")
            {
                psname = "<none>";
            }
            return new Tuple<string, string, DiagnosisType>(psname, errInfo, errDiag);
        }

        /// <summary>
        /// Returns the value for the first pattern pair that matches in the first third of the
        /// stream after byte 8, or an empty string. The reader's position is moved, and the stream
        /// stays open for the caller.
        /// </summary>
        private string findDataString(BinaryReader bStream, List<Tuple<string, string>> terms)
        {
            string returnValue = "";
            int bStreamLen = (int)bStream.BaseStream.Length / 3;
            bStream.BaseStream.Position = 8L;
            byte[] tag = bStream.ReadBytes(bStreamLen);
            string allTags = Encoding.ASCII.GetString(tag);
            allTags = allTags.Replace("(c)", "");
            allTags = allTags.Replace("(C)", "");
            allTags = allTags.Replace("(r)", "");
            allTags = allTags.Replace("(R)", "");
            foreach (Tuple<string, string> term in terms)
            {
                string findTerm = term.Item1;
                string sepTerm = term.Item2;
                int tempLoc = allTags.IndexOf(findTerm, 1);
                if (tempLoc > 0)
                {
                    tempLoc += findTerm.Length;
                    int SLoc = allTags.IndexOf(sepTerm, tempLoc);
                    // The separator must come after at least one character, so an empty value
                    // moves on to the next pattern instead of being returned.
                    if (SLoc > tempLoc)
                    {
                        returnValue = allTags.Substring(tempLoc, SLoc - tempLoc);
                        break;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Reads a 16-bit big-endian value. On a little-endian host the two bytes are reversed
        /// before conversion, so bytes 00 0C give 12. With fewer than two bytes left, BitConverter
        /// throws.
        /// </summary>
        private short ReadForHost_Int16(BinaryReader bStream)
        {
            short value = 0;
            if (BitConverter.IsLittleEndian)
            {
                byte[] bytes = bStream.ReadBytes(2);
                Array.Reverse(bytes);
                value = BitConverter.ToInt16(bytes, 0);
            }
            else
            {
                value = bStream.ReadInt16();
            }
            return value;
        }

        /// <summary>
        /// Unsigned counterpart of ReadForHost_Int16: bytes FF FE give 65534 rather than -2.
        /// </summary>
        private ushort ReadForHost_UInt16(BinaryReader bStream)
        {
            ushort value = 0;
            if (BitConverter.IsLittleEndian)
            {
                byte[] bytes = bStream.ReadBytes(2);
                Array.Reverse(bytes);
                value = BitConverter.ToUInt16(bytes, 0);
            }
            else
            {
                value = bStream.ReadUInt16();
            }
            return value;
        }

        /// <summary>
        /// Reads a 32-bit big-endian value the same way: bytes 00 00 01 F4 give 500.
        /// </summary>
        private uint ReadForHost_UInt32(BinaryReader bStream)
        {
            uint value = 0u;
            if (BitConverter.IsLittleEndian)
            {
                byte[] bytes = bStream.ReadBytes(4);
                Array.Reverse(bytes);
                value = BitConverter.ToUInt32(bytes, 0);
            }
            else
            {
                value = bStream.ReadUInt32();
            }
            return value;
        }

        /// <summary>
        /// Removes every dot and space: "1.002 " becomes "1002".
        /// </summary>
        private string getVersionFromString(string versionString)
        {
            return versionString.Replace(".", "").Replace(" ", "");
        }

        /// <summary>
        /// Prepares the instance for examineFont by creating the status list and the first
        /// currentStatus and setting the option flags. fontStatusList keeps its contents until the
        /// next examineFont.
        /// </summary>
        public void initialize()
        {
            this.statusList = new List<FXStatus>();
            this.currentStatus = new FXStatus();
            this.doDiagnoseMM = true;
            this.doDiagnoseType1 = true;
            this.doDiagnoseType3 = true;
            this.doIgnoreStandardFonts = true;
            this.doTables = true;
            this.doActivation = false;
            this.isInitialized = true;
        }

        /// <summary>
        /// Appends the current status object itself and replaces the field with a new one, so each
        /// saved entry is a separate object that later writes no longer change.
        /// </summary>
        private void saveCurrentStatus()
        {
            this.statusList.Add(this.currentStatus);
            this.currentStatus = new FXStatus();
        }
    }
}
