// Stand-in for ThoughtWorks.QRCode (QRCodeEncoder), which no registry here serves. It holds only
// the members image_translate calls and hands the work on to the QRCoder package.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE
        {
            ALPHA_NUMERIC,
            NUMERIC,
            BYTE
        }

        public enum ERROR_CORRECTION
        {
            L,
            M,
            Q,
            H
        }

        public ENCODE_MODE QRCodeEncodeMode { get; set; }
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }
        /// <summary>Pixels per module.</summary>
        public int QRCodeScale { get; set; } = 4;
        /// <summary>0 lets the size follow the content.</summary>
        public int QRCodeVersion { get; set; }

        public Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeGenerator.ECCLevel level = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            bool utf8 = QRCodeEncodeMode == ENCODE_MODE.BYTE && encoding.WebName == "utf-8";
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, level, utf8, false, QRCodeGenerator.EciMode.Default, QRCodeVersion == 0 ? -1 : QRCodeVersion))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(QRCodeScale);
            }
        }
    }
}
