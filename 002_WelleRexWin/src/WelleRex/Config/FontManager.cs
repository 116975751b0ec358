/*
 * Loads one font family from font bytes embedded as resources and hands out sized, styled Font
 * objects built on it. NotoSanKR does the loading once, under a lock: it registers the Regular,
 * Medium and Bold resources in a PrivateFontCollection, picks a family whose name contains "Noto
 * Sans" (otherwise the first one registered), and caches it. If the private family cannot measure
 * text, it falls back to an installed font of the same name; if nothing loads, it falls back to
 * the generic sans-serif. Every other method except EngFont and PaymentBtnFont calls NotoSanKR and
 * returns a new Font; some multiply a caller-supplied scale factor into the base point size.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using WelleRex;

namespace WelleRex
{
    /// <summary>
    /// All state is static, so the loaded family, the collection and the pinned buffers are shared
    /// by every caller for the life of the process.
    /// </summary>
    public static class FontManager
    {
        // 프라이빗 폰트 컬렉션 (리소스 내장 폰트를 등록하기 위해 사용)
        private static PrivateFontCollection privateFonts;

        // 로드된 폰트 패밀리 캐시
        private static FontFamily notoSansFontFamily;

        // 폰트 로딩 동기화용 잠금
        private static readonly object _fontLock = new object();

        // 메모리 버퍼의 네이티브 핸들을 유지해 GC로 메모리가 해제되지 않도록 보관
        private static GCHandle _regHandle;
        /// <summary>
        /// Each handle keeps one weight's byte array pinned; a handle stays unallocated when that
        /// resource is missing or empty.
        /// </summary>
        private static GCHandle _medHandle;
        private static GCHandle _boldHandle;

        /// <summary>
        /// 애플리케이션용으로 임베디드된 NotoSansKR 폰트 패밀리를 로드하여 반환합니다.
        /// 정적 필드에 패밀리 캐시를 유지하며, 메모리 버퍼에 대한 네이티브 핸들(GCHandle)을 보관하여
        /// 폰트가 계속 사용될 수 있도록 합니다. 폰트 로드에 실패하면 일반 Sans-serif로 대체합니다.
        /// </summary>
        /// <returns>로드된 NotoSansKR FontFamily 또는 대체 FontFamily</returns>
        public static FontFamily NotoSanKR()
        {
            // 이미 캐시된 패밀리가 있으면 즉시 반환
            if (notoSansFontFamily != null) return notoSansFontFamily;

            // The unlocked check above lets calls after the first return without taking the lock;
            // the check inside the lock catches a thread that finished loading while this one
            // waited, so the collection is built only once.
            lock (_fontLock)
            {
                if (notoSansFontFamily != null) return notoSansFontFamily;

                // Any exception from here on ends in the GenericSansSerif fallback, and that
                // fallback is cached too, so later calls do not retry the load.
                try
                {
                    // 프라이빗 폰트 컬렉션 생성
                    privateFonts = new PrivateFontCollection();

                    // Regular (Null-safe 로드)
                    byte[] regularData = null;
                    // The resource read is wrapped on its own so a failing resource counts as
                    // absent and the other two weights still load.
                    try { regularData = Properties.Resources.NotoSansKR_Regular; }
                    catch { regularData = null; }

                    if (regularData != null && regularData.Length > 0)
                    {
                        // AddMemoryFont receives only a raw address, so the array must not move
                        // while the collection uses it. Pinning does that, and the handle is kept
                        // in a static field that this class never frees.
                        _regHandle = GCHandle.Alloc(regularData, GCHandleType.Pinned);
                        privateFonts.AddMemoryFont(_regHandle.AddrOfPinnedObject(), regularData.Length);
                    }
                    else
                    {
                        // Only a missing Regular resource is logged; Medium and Bold are skipped
                        // silently when absent.
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "Noto Sans KR Regular: 리소스 없음");
                    }

                    // Medium (Null-safe 로드)
                    byte[] mediumData = null;
                    try { mediumData = Properties.Resources.NotoSansKR_Medium; }
                    catch { mediumData = null; }

                    if (mediumData != null && mediumData.Length > 0)
                    {
                        _medHandle = GCHandle.Alloc(mediumData, GCHandleType.Pinned);
                        privateFonts.AddMemoryFont(_medHandle.AddrOfPinnedObject(), mediumData.Length);
                    }

                    // Bold (Null-safe 로드)
                    byte[] boldData = null;
                    try { boldData = Properties.Resources.NotoSansKR_Bold; }
                    catch { boldData = null; }

                    if (boldData != null && boldData.Length > 0)
                    {
                        _boldHandle = GCHandle.Alloc(boldData, GCHandleType.Pinned);
                        privateFonts.AddMemoryFont(_boldHandle.AddrOfPinnedObject(), boldData.Length);
                    }

                    // 등록된 폰트 패밀리에서 NotoSansKR 찾기
                    if (privateFonts.Families != null && privateFonts.Families.Length > 0)
                    {
                        // The test matches case-insensitively, and the first family whose name
                        // contains "Noto Sans" wins; the exact-name test is covered by the
                        // contains test as well.
                        foreach (var fam in privateFonts.Families)
                        {
                            if (string.Equals(fam.Name, "Noto Sans KR", StringComparison.OrdinalIgnoreCase)
                                || fam.Name.IndexOf("Noto Sans", StringComparison.OrdinalIgnoreCase) >= 0)
                            {
                                notoSansFontFamily = fam;
                                break;
                            }
                        }

                        // Noto Sans 패밀리를 찾지 못했으면 첫 번째 패밀리를 사용
                        if (notoSansFontFamily == null)
                        {
                            // Reached when fonts registered but none is named like Noto Sans; the
                            // first registered family is used instead.
                            notoSansFontFamily = privateFonts.Families[0];
                        }

                        // Mono(libgdiplus)는 프라이빗 폰트로 글자 높이를 재지 못한다 → 같은 이름의 설치 폰트를 쓴다
                        try { using (Font probe = new Font(notoSansFontFamily, 10f)) { int h = probe.Height; } }
                        catch
                        {
                            // A family is rebuilt by name from the installed fonts. The FontFamily
                            // constructor throws when no installed font has that name, which drops
                            // through to the generic sans-serif.
                            try { notoSansFontFamily = new FontFamily(notoSansFontFamily.Name); }
                            catch { notoSansFontFamily = FontFamily.GenericSansSerif; }
                            UtilApp.selmelorLog(LogTag.AGENT_MSG, "프라이빗 폰트 사용 불가 → 설치 폰트 " + notoSansFontFamily.Name + " 사용");
                        }
                    }
                    else
                    {
                        // 등록된 폰트가 없으면 안전한 기본(Sans Serif) 폰트로 대체
                        notoSansFontFamily = FontFamily.GenericSansSerif;
                        // Reached when no resource yielded a family, for example when all three
                        // byte arrays were null or empty.
                        UtilApp.selmelorLog(LogTag.AGENT_MSG, "Noto Sans KR 로드 실패 → GenericSansSerif로 대체");
                    }
                }
                catch (Exception ex)
                {
                    UtilApp.selmelorLog(LogTag.AGENT_MSG, "NotoSanKR 로드 실패: " + ex);
                    notoSansFontFamily = FontFamily.GenericSansSerif;
                }

                // The returned FontFamily is the shared cached object; callers must dispose the
                // Fonts made from it but not the family itself.
                return notoSansFontFamily;
            }
        }


        /// <summary>
        /// Each of these factory methods allocates a new Font on every call, so the caller owns it
        /// and is responsible for disposing it.
        /// </summary>
        public static Font TitleFont()
        {
            return new Font(FontManager.NotoSanKR(), 13.25f, FontStyle.Bold);

        }
        public static Font TitleNotoFont()
        {
            return new Font(FontManager.NotoSanKR(), 11.25f, FontStyle.Bold);
        }
        public static Font ManualBoldFont()
        {

            return new Font(FontManager.NotoSanKR(), 9.25f, FontStyle.Bold);
        }
        public static Font InfoBoldFont()
        {

            return new Font(FontManager.NotoSanKR(), 20.25f, FontStyle.Bold);
        }
        public static Font ManualFont()
        {

            return new Font(FontManager.NotoSanKR(), 9.0F, FontStyle.Regular);
        }
        public static Font SubheadingFont()
        {
            return new Font(FontManager.NotoSanKR(), 10.25F, FontStyle.Bold);
        }
        /// <summary>
        /// Built from an installed font by name, so it bypasses the embedded family and the
        /// NotoSanKR fallback chain.
        /// </summary>
        public static Font EngFont()
        {
            return new Font("Arial", 10.75F, FontStyle.Bold);
        }
        public static Font MainFont()
        {
            return new Font(FontManager.NotoSanKR(), 18.0F, FontStyle.Bold);
        }
        public static Font PayFont()
        {
            return new Font(FontManager.NotoSanKR(), 8.75F);
        }
        public static Font IntegrityFont()
        {
            return new Font(FontManager.NotoSanKR(), 7.5F);
        }
        public static Font MailFont()
        {
            return new Font(FontManager.NotoSanKR(), 13.75F, FontStyle.Bold);
        }
        public static Font ContentFont()
        {
            return new Font(FontManager.NotoSanKR(), 10.25F);
        }
        public static Font PayFont2()
        {
            return new Font(FontManager.NotoSanKR(), 12.75F, FontStyle.Bold);
        }
        public static Font Bold8Font()
        {
            return new Font(FontManager.NotoSanKR(), 8.0F, FontStyle.Bold);
        }
        public static Font Bold9Font()
        {
            return new Font(FontManager.NotoSanKR(), 9.25F, FontStyle.Bold);
        }
        public static Font Bold10Font()
        {
            return new Font(FontManager.NotoSanKR(), 10.0F, FontStyle.Bold);
        }
        public static Font Bold11Font()
        {
            return new Font(FontManager.NotoSanKR(), 11.25F, FontStyle.Bold);
        }
        public static Font Regular8Font()
        {
            return new Font(FontManager.NotoSanKR(), 8.0F, FontStyle.Regular);
        }
        public static Font Regular9Font()
        {
            return new Font(FontManager.NotoSanKR(), 9.0F, FontStyle.Regular);
        }
        public static Font BoldrBtn10Font()
        {
            return new Font(FontManager.NotoSanKR(), 10.25F, FontStyle.Bold);
        }
        public static Font RegularBtn10Font()
        {
            return new Font(FontManager.NotoSanKR(), 10.25F, FontStyle.Regular);
        }
        public static Font Regular12Font()
        {
            return new Font(FontManager.NotoSanKR(), 12.75F, FontStyle.Regular);
        }
        public static Font RegularBtn12Font()
        {
            return new Font(FontManager.NotoSanKR(), 12.0F, FontStyle.Regular);
        }
        /// <summary>
        /// The size is computed in double and then cast to float: a pageSize of 0.8 gives 12.75 ×
        /// 0.8 = 10.2 pt. A pageSize of zero or less gives a non-positive size, which the Font
        /// constructor rejects with an ArgumentException.
        /// </summary>
        public static Font PaymentTitleFont(double pageSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(12.75f * pageSize), FontStyle.Regular);
        }
        public static Font PaymentInfoFont(double pageSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(16.25f * pageSize), FontStyle.Regular);
        }
        public static Font PaymentBtnFont(double pageSize)
        {
            // Unlike its neighbours, this one uses an installed font named directly, so it does
            // not follow the embedded family or its fallbacks.
            return new Font("맑은 고딕", (float)(10.75f * pageSize), FontStyle.Regular);
        }
        public static Font PaymentBtnFontSmall(double pageSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(7.31f), FontStyle.Regular);
        }
        public static Font PaymentLogoFont(double pageSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(9.75f * pageSize), FontStyle.Regular);
        }

        /// <summary>
        /// The Big variants take no scale factor; their point sizes are fixed.
        /// </summary>
        public static Font PaymentBtnFontBig()
        {
            return new Font(FontManager.NotoSanKR(), 16.125F, FontStyle.Regular);
        }
        public static Font PaymentLogoFontBig()
        {
            return new Font(FontManager.NotoSanKR(), 13.1625F, FontStyle.Regular);
        }
        public static Font PaymentTitleFontBig()
        {
            return new Font(FontManager.NotoSanKR(), 19.125f, FontStyle.Regular);
        }
        public static Font PaymentInfoFontBig()
        {
            return new Font(FontManager.NotoSanKR(), 15.75f, FontStyle.Regular);
        }
        public static Font CountFont(double pageSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(12.75f * pageSize), FontStyle.Regular);
        }
        public static Font CountFontCardUI()
        {
            return new Font(FontManager.NotoSanKR(), 16.75f, FontStyle.Regular);
        }
        /// <summary>
        /// The base size 13.8 is a double literal, so the product is exact before the cast: a
        /// cashSize of 1.0 gives 13.8 pt and 0.75 gives 10.35 pt.
        /// </summary>
        public static Font LblWelleRex(double cashSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(13.8 * cashSize), FontStyle.Regular);
        }

        public static Font LblGuide(double cashSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(8.25 * cashSize), FontStyle.Bold);
        }
        public static Font LblNum(double cashSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(13.8 * cashSize), FontStyle.Bold);
        }

        public static Font TxtNum(double cashSize)
        {
            // Only an exact double match to 0.75 is replaced. Then 18 × 0.70 = 12.6 pt instead of
            // 13.5 pt, while a value such as 0.749 is scaled unchanged.
            if (cashSize == 0.75) cashSize = 0.70;
            return new Font(FontManager.NotoSanKR(), (float)(18.0f * cashSize), FontStyle.Bold);
        }

        public static Font BtnCardRequest(double cashSize)
        {
            // Same exact-match substitution: 0.75 becomes 0.73, giving 11.25 × 0.73 = 8.2125 pt
            // instead of 8.4375 pt.
            if (cashSize == 0.75) cashSize = 0.73;
            return new Font(FontManager.NotoSanKR(), (float)(11.25f * cashSize), FontStyle.Bold);
        }

        /// <summary>
        /// A cashSize of 0.75 gives 15.75 × 0.75 = 11.8125 pt; no substitution applies here.
        /// </summary>
        public static Font BtnNum(double cashSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(15.75 * cashSize), FontStyle.Bold);
        }

        public static Font BtnTxt(double cashSize)
        {
            return new Font(FontManager.NotoSanKR(), (float)(13.3 * cashSize), FontStyle.Bold);
        }
    }

}
