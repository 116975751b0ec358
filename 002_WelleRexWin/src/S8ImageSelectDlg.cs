/*
 * Provides a borderless dialog that takes one image by drag-and-drop or file picker, previews it
 * as the panel background, and sends it to a card reader on OK. Both selection handlers validate
 * the file and then set _bmpFilePath, which is the state btnOK_Click reads. On OK,
 * ConvertTo8BppBitmap uses GDI to halftone-stretch the image to 320x240 with a 256-colour palette
 * and returns a complete BMP file in memory. The bytes are written to output.dat beside the source
 * and passed to TransCommon.ImageUpload. If that call returns true, an S8ImageUploadDlg receives
 * the same bytes, and its OK closes this form with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelleRex
{
    public partial class S8ImageSelectDlg : Form
    {
        #region Win32 API 선언
        /// <summary>
        /// These gdi32 and user32 imports are used only by ConvertTo8BppBitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateCompatibleDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteDC(IntPtr hdc);

        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectObject(IntPtr hdc, IntPtr obj);

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr obj);

        [DllImport("gdi32.dll")]
        private static extern int SetStretchBltMode(IntPtr hdc, int mode);

        [DllImport("gdi32.dll")]
        private static extern bool StretchBlt(
            IntPtr hdcDest, int xDest, int yDest, int wDest, int hDest,
            IntPtr hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, int rop);

        /// <summary>
        /// BI_RGB marks uncompressed pixels, DIB_RGB_COLORS says the colour table holds literal RGB
        /// values, SRCCOPY copies source pixels unchanged, and HALFTONE makes StretchBlt average
        /// source blocks when shrinking.
        /// </summary>
        private const int BI_RGB = 0;
        private const int DIB_RGB_COLORS = 0;
        private const int SRCCOPY = 0x00CC0020;
        private const int HALFTONE = 4;

        /// <summary>
        /// The sequential layout mirrors the 40-byte Win32 header, so biSize computed from it
        /// equals 40.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct BITMAPINFOHEADER
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public ushort biPlanes;
            public ushort biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RGBQUAD
        {
            public byte rgbBlue;
            public byte rgbGreen;
            public byte rgbRed;
            public byte rgbReserved;
        }

        /// <summary>
        /// The fixed 256-entry table lets marshaling pass the header plus 1024 colour bytes, which
        /// an 8-bit DIB needs. The array must be allocated with exactly 256 elements before the
        /// call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct BITMAPINFO
        {
            public BITMAPINFOHEADER bmiHeader;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public RGBQUAD[] bmiColors;
        }

        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateDIBSection(
            IntPtr hdc,
            ref BITMAPINFO bmi,
            uint usage,
            out IntPtr bits,
            IntPtr section,
            uint offset);

        [DllImport("gdi32.dll")]
        private static extern IntPtr CreateHalftonePalette(IntPtr hdc);

        [DllImport("gdi32.dll")]
        private static extern IntPtr SelectPalette(IntPtr hdc, IntPtr hpal, bool forceBackground);

        [DllImport("gdi32.dll")]
        private static extern uint RealizePalette(IntPtr hdc);

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);

        /// <summary>
        /// Stores red, green, blue, whereas RGBQUAD stores blue, green, red; the copy loop in
        /// ConvertTo8BppBitmap maps the members by name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PALETTEENTRY
        {
            public byte peRed;
            public byte peGreen;
            public byte peBlue;
            public byte peFlags;
        }

        [DllImport("gdi32.dll")]
        private static extern uint GetPaletteEntries(IntPtr hpal, uint iStartIndex, uint nEntries,
            [Out] PALETTEENTRY[] lppe);
        #endregion

        /// <summary>
        /// Set only after the chosen file has decoded successfully; while it is null, OK refuses to
        /// proceed.
        /// </summary>
        private string _bmpFilePath;

        public S8ImageSelectDlg()
        {
            InitializeComponent();
        }

        #region 드래그 앤 드롭 이벤트
        /// <summary>
        /// Only the first dropped file is considered; any others are ignored.
        /// </summary>
        private void pnlBmpInfo_DragDrop(object sender, DragEventArgs e)
        {
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            if (files == null || files.Length == 0) return;

            var filePath = files[0];
            // Lower-casing makes the check case-insensitive; a name with no extension yields ""
            // and is rejected.
            var ext = Path.GetExtension(filePath).ToLower();

            if (ext != ".bmp" && ext != ".jpg" && ext != ".jpeg" && ext != ".png")
            {
                lblInfoDragDrop.Text = "BMP/JPG/PNG 파일만 사용할 수 있습니다.";
                return;
            }

            // Counts only characters in the Unicode Hangul syllables block U+AC00–U+D7A3, so a
            // name with 19 of them passes and one with 20 is refused.
            int koreanCount = Path.GetFileNameWithoutExtension(filePath)
                .Count(c => c >= 0xAC00 && c <= 0xD7A3);
            if (koreanCount >= 20)
            {
                lblInfoDragDrop.Text = "파일명이 한글 20자 이상인 경우 사용할 수 없습니다.";
                return;
            }

            try
            {
                // The decoded image is cloned and the stream closed, so the panel keeps its own
                // copy and the file is not held open afterward.
                using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                using (var img = Image.FromStream(fs))
                {
                    // The previous image is disposed only after the new one is assigned, so the
                    // panel never points at a disposed image.
                    var old = pnlBmpInfo.BackgroundImage;
                    pnlBmpInfo.BackgroundImage = (Image)img.Clone();
                    _bmpFilePath = filePath;
                    old?.Dispose();
                }
                lblInfoDragDrop.Visible = false;
                btnBmpFile.Visible = false;
            }
            catch
            {
                // Any open or decode failure lands here, including for JPG and PNG files, and
                // _bmpFilePath keeps its earlier value.
                lblInfoDragDrop.Text = "유효하지 않은 BMP 파일입니다.";
            }
        }

        /// <summary>
        /// Accepts any file drag; the type and name checks happen only on drop.
        /// </summary>
        private void pnlBmpInfo_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop)
                ? DragDropEffects.Copy
                : DragDropEffects.None;
        }
        #endregion

        #region 버튼 이벤트
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Rechecks that the file exists, because it may have been moved or deleted after
            // selection.
            if (string.IsNullOrEmpty(_bmpFilePath) || !File.Exists(_bmpFilePath))
            {
                lblInfoDragDrop.Text = "전송할 이미지를 선택해주세요.";
                return;
            }

            try
            {
                UtilApp.selmelorLog(LogTag.AGENT_MSG, "S8 이미지 변환 시작...");

                // 1. 이미지 변환 (320x240, 8bit, Halftone)
                var rawData = ConvertTo8BppBitmap(_bmpFilePath);

                // 2. output.dat 저장
                var outputDatPath = Path.Combine(Path.GetDirectoryName(_bmpFilePath), "output.dat");
                // Always writes output.dat in the source image's folder, replacing any earlier
                // output.dat; a write failure goes to the catch below.
                File.WriteAllBytes(outputDatPath, rawData);

                // 3. 이미지 전송 (S8 리더이면 ReaderPort, 그 외에는 ReaderPort2)
                var comPort = SelmelorConfig.Instance.ReaderVersion.Contains("S8")
                    ? SelmelorConfig.Instance.ReaderPort
                    : SelmelorConfig.Instance.ReaderPort2;
                // A bare file name, not the full path written above.
                var szFileName = "output.dat";
                // Decimal byte count as text; for the fixed 320x240 output it is 1078 + 76800 =
                // "77878".
                var szFileSize = rawData.Length.ToString();

                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"이미지 준비 완료: {outputDatPath} ({szFileSize} bytes)");

                // Starts as null and is passed by reference to ImageUpload; this method does not
                // use it afterward.
                EncMSRManager encMSR = null;
                // resp and respData are not inspected; only the boolean result decides whether the
                // second upload dialog opens.
                if (TransCommon.ImageUpload(
                        TransactionViewModel.GetInstance(),
                        comPort,
                        38400,
                        szFileName,
                        szFileSize,
                        rawData,
                        ref encMSR,
                        out var resp,
                        out var respData))
                {
                    using (S8ImageUploadDlg imageUploadDlg = new S8ImageUploadDlg(comPort, 38400, "KSP-S8", rawData))
                    {
                        // Any result other than OK leaves this form open so the user can try
                        // again.
                        if (imageUploadDlg.ShowDialog() == DialogResult.OK)
                        {
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "이미지 업로드 성공");
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                    }
                }
                else
                {
                    UtilApp.selmelorLog(LogTag.ERROR1, "이미지 업로드 실패");
                }
            }
            catch (Exception ex)
            {
                // Conversion, file-write and upload exceptions all show the same generic box, and
                // the details go only to the log.
                UtilApp.selmelorLog(LogTag.AGENT_MSG, $"이미지 변환 중 오류: {ex.Message}");
                MessageBox.Show("이미지 처리 중 오류가 발생했습니다.");
            }
        }

        /// <summary>
        /// Repeats the drop checks except the extension test, which relies on the dialog filter
        /// instead.
        /// </summary>
        private void btnBmpFile_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.InitialDirectory = @"C:\";
                dlg.Filter = "Image Files (*.bmp;*.jpg;*.jpeg;*.png)|*.bmp;*.jpg;*.jpeg;*.png";
                dlg.Title = "이미지 파일 선택";

                if (dlg.ShowDialog() != DialogResult.OK) return;

                int koreanCount = Path.GetFileNameWithoutExtension(dlg.FileName)
                    .Count(c => c >= 0xAC00 && c <= 0xD7A3);
                if (koreanCount >= 20)
                {
                    lblInfoDragDrop.Text = "파일명이 한글 20자 이상인 경우 사용할 수 없습니다.";
                    return;
                }

                try
                {
                    using (var fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read))
                    using (var img = Image.FromStream(fs))
                    {
                        pnlBmpInfo.BackgroundImage = (Image)img.Clone();
                        _bmpFilePath = dlg.FileName;
                    }
                    lblInfoDragDrop.Visible = false;
                    btnBmpFile.Visible = false;
                }
                catch
                {
                    lblInfoDragDrop.Text = "유효하지 않은 BMP 파일입니다.";
                }
            }
        }
        #endregion

        #region 이미지 변환 (원본 DorleVio_210_PROD 방식)
        /// <summary>
        /// Returns a complete 8-bit BMP file of 14 + 40 + 1024 + 76800 = 77878 bytes. The source is
        /// stretched to fill 320x240 whatever its aspect ratio.
        /// </summary>
        private byte[] ConvertTo8BppBitmap(string srcPath)
        {
            const int targetWidth = 320;
            const int targetHeight = 240;

            using (var srcBitmap = new Bitmap(srcPath))
            {
                // The screen DC serves as the reference for both memory DCs and for the halftone
                // palette.
                IntPtr hdcScreen = GetDC(IntPtr.Zero);
                IntPtr hdcSrc = CreateCompatibleDC(hdcScreen);
                IntPtr hdcDst = CreateCompatibleDC(hdcScreen);

                // GetHbitmap produces a separate GDI bitmap that must be freed with DeleteObject
                // during cleanup.
                IntPtr hBitmap = srcBitmap.GetHbitmap();
                IntPtr hOldSrc = SelectObject(hdcSrc, hBitmap);

                // BITMAPINFO for 8bit DIB
                BITMAPINFO bmi = new BITMAPINFO();
                bmi.bmiHeader.biSize = (uint)Marshal.SizeOf(typeof(BITMAPINFOHEADER));
                bmi.bmiHeader.biWidth = targetWidth;
                // A positive height makes the DIB bottom-up, so its buffer starts with the bottom
                // row, which is the order the BMP format expects.
                bmi.bmiHeader.biHeight = targetHeight;
                bmi.bmiHeader.biPlanes = 1;
                bmi.bmiHeader.biBitCount = 8;
                bmi.bmiHeader.biCompression = BI_RGB;
                bmi.bmiColors = new RGBQUAD[256];

                // The halftone palette's entries become both the DIB colour table and the file's
                // palette, so every pixel index means the same colour in both.
                IntPtr hPal = CreateHalftonePalette(hdcScreen);
                PALETTEENTRY[] pe = new PALETTEENTRY[256];
                GetPaletteEntries(hPal, 0, 256, pe);

                for (int i = 0; i < 256; i++)
                {
                    bmi.bmiColors[i].rgbRed = pe[i].peRed;
                    bmi.bmiColors[i].rgbGreen = pe[i].peGreen;
                    bmi.bmiColors[i].rgbBlue = pe[i].peBlue;
                    bmi.bmiColors[i].rgbReserved = 0;
                }

                IntPtr ppvBits;
                // ppvBits points into memory owned by dib and is valid only until dib is deleted,
                // so the pixel copy must happen before cleanup.
                IntPtr dib = CreateDIBSection(hdcDst, ref bmi, DIB_RGB_COLORS, out ppvBits, IntPtr.Zero, 0);
                IntPtr hOldDst = SelectObject(hdcDst, dib);

                // Selecting and realizing the palette on the destination DC lets the stretch map
                // colours onto these 256 entries.
                SelectPalette(hdcDst, hPal, false);
                RealizePalette(hdcDst);

                SetStretchBltMode(hdcDst, HALFTONE);

                // Scales the whole source to the target; a 640x480 image halves on both axes,
                // while an 800x400 one shrinks 2.5 times horizontally and about 1.67 times
                // vertically.
                StretchBlt(
                    hdcDst, 0, 0, targetWidth, targetHeight,
                    hdcSrc, 0, 0, srcBitmap.Width, srcBitmap.Height,
                    SRCCOPY);

                // 320 x 240 = 76800 bytes. A 320-byte row is already a multiple of 4, so DIB rows
                // carry no padding and the buffer size equals width times height.
                int dataSize = targetWidth * targetHeight;

                // CoreScan SDK 전송 불가능 형태이므로(Width=320, Height=240) BMP 형태로 변환
                using (var ms = new MemoryStream())
                using (var bw = new BinaryWriter(ms))
                {
                    // BITMAPFILEHEADER (14 bytes)
                    bw.Write((ushort)0x4D42); // BM
                    // 1078 is the 14-byte file header plus the 40-byte info header plus 256 x 4
                    // palette bytes, giving 77878 in total.
                    bw.Write(1078 + dataSize); // bfSize
                    bw.Write((uint)0);          // bfReserved
                    // Pixel data starts right after the palette.
                    bw.Write(1078);             // bfOffBits

                    // BITMAPINFOHEADER (40 bytes)
                    bw.Write(40);
                    bw.Write(targetWidth);
                    bw.Write(targetHeight);
                    bw.Write((ushort)1);  // biPlanes
                    bw.Write((ushort)8);  // biBitCount
                    bw.Write(0);           // biCompression
                    bw.Write(dataSize);    // biSizeImage
                    bw.Write(0);           // biXPelsPerMeter
                    bw.Write(0);           // biYPelsPerMeter
                    // Declares that all 256 palette entries are used and important.
                    bw.Write(256);         // biClrUsed
                    bw.Write(256);         // biClrImportant

                    // RGBQUAD table (256 * 4 bytes)
                    for (int i = 0; i < 256; i++)
                    {
                        // Written blue, green, red, zero, which is the on-disk RGBQUAD order.
                        bw.Write(bmi.bmiColors[i].rgbBlue);
                        bw.Write(bmi.bmiColors[i].rgbGreen);
                        bw.Write(bmi.bmiColors[i].rgbRed);
                        bw.Write((byte)0);
                    }

                    // Pixel data (bottom-up)
                    byte[] pixelData = new byte[dataSize];
                    // One contiguous copy of dataSize bytes works because the stride equals the
                    // width.
                    Marshal.Copy(ppvBits, pixelData, 0, dataSize);
                    bw.Write(pixelData);

                    byte[] result = ms.ToArray();

                    // GDI 리소스 정리
                    SelectObject(hdcSrc, hOldSrc);
                    // Original objects are selected back before deletion, since GDI will not
                    // delete a bitmap still selected into a DC.
                    SelectObject(hdcDst, hOldDst);
                    DeleteObject(hBitmap);
                    DeleteObject(dib);
                    DeleteObject(hPal);
                    DeleteDC(hdcSrc);
                    DeleteDC(hdcDst);
                    ReleaseDC(IntPtr.Zero, hdcScreen);

                    return result;
                }
            }
        }

        /// <summary>
        /// Writes the bytes to output.dat in the folder of originalPath, replacing any existing
        /// file, and returns that path.
        /// </summary>
        private string SaveConvertedDat(byte[] rawData, string originalPath)
        {
            var dir = Path.GetDirectoryName(originalPath);
            var datPath = Path.Combine(dir, "output.dat");
            File.WriteAllBytes(datPath, rawData);
            return datPath;
        }
        #endregion
    }
}
