/*
 * Holds one embedded image: raw bytes, picture type, format and description. The format is either
 * given or detected from the data's leading bytes, and it decides both the MIME type given to FLAC
 * and Ogg pictures and the data type byte written to MP4 cover boxes.
 */
using System;

namespace NTagLib
{
    public class Picture
    {
        // Fields
        private byte[] _data;
        private PictureType _type;
        private PictureFormat _format;
        private string _description;

        public Picture(byte[] data, PictureType type, string description)
        {
            this._data = data;
            // A null array throws here, since GetFormatFromData reads its Length.
            this._format = Picture.GetFormatFromData(data);
            this._type = type;
            this._description = description;
        }

        public Picture(byte[] data, PictureFormat format, PictureType type, string description)
        {
            this._data = data;
            this._format = format;
            this._type = type;
            this._description = description;
        }

        /// <summary>
        /// Used for MP4 cover boxes, which carry a format but no type or description, so the type
        /// defaults to FrontCover.
        /// </summary>
        internal Picture(TagLib.ByteVector data, PictureFormat format)
        {
            this._data = data.Data;
            this._format = format;
            this._type = PictureType.FrontCover;
            this._description = null;
        }

        /// <summary>
        /// Used for FLAC and Ogg pictures, which arrive with a type and description; the format is
        /// detected from the bytes.
        /// </summary>
        internal Picture(TagLib.ByteVector data, PictureType type, string description)
        {
            this._data = data.Data;
            this._format = Picture.GetFormatFromData(this._data);
            this._type = type;
            this._description = description;
        }

        /// <summary>
        /// Setting Data does not re-detect Format; set Format as well if the image kind changes.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return this._data;
            }
            set
            {
                this._data = value;
            }
        }
        public PictureType Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
        public PictureFormat Format
        {
            get
            {
                return this._format;
            }
            set
            {
                this._format = value;
            }
        }
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        
        public string GetMimeType()
        {
            return Picture.GetMimeTypeFromFormat(this._format);
        }

        public static string GetMimeTypeFromFormat(PictureFormat format)
        {
            switch (format)
            {
                case PictureFormat.GIF:
                    return "image/gif";
                case PictureFormat.JPEG:
                    return "image/jpeg";
                case PictureFormat.PNG:
                    return "image/png";
                case PictureFormat.BMP:
                    return "image/bmp";
            }
            // Unknown and any unlisted format land here, so such pictures are written with this
            // generic MIME type.
            return "application/octet-stream";
        }

        /// <summary>
        /// Compares the first bytes with each format's signature in the order JPEG, PNG, GIF, BMP.
        /// Each length test is strict, so data exactly as long as a signature is not matched: an
        /// 8-byte array holding only the PNG signature fails Length &gt; 8 and ends as Unknown.
        /// </summary>
        public static PictureFormat GetFormatFromData(byte[] data)
        {
            if (data.Length > 3 && data[0] == 255 && data[1] == 216 && data[2] == 255)
            {
                return PictureFormat.JPEG;
            }
            if (data.Length > 8 && data[0] == 137 && data[1] == 80 && data[2] == 78 && data[3] == 71 && data[4] == 13 && data[5] == 10 && data[6] == 26 && data[7] == 10)
            {
                return PictureFormat.PNG;
            }
            if (data.Length > 4 && data[0] == 71 && data[1] == 73 && data[2] == 70 && data[3] == 56)
            {
                return PictureFormat.GIF;
            }
            if (data.Length > 2 && data[0] == 66 && data[1] == 77)
            {
                return PictureFormat.BMP;
            }
            return PictureFormat.Unknown;
        }

        /// <summary>
        /// Returns the format's numeric enum value; ReadM4aFile casts cover box flags back to
        /// PictureFormat, so this byte round-trips as the box data type.
        /// </summary>
        public byte GetAtomDataType()
        {
            return (byte)this._format;
        }
    }
}
