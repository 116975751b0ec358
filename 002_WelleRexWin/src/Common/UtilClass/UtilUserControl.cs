/*
 * Looks up the images in the project's resource set by an enum value and attaches them to the
 * custom UserGroupBox and GlassButton controls, and sets and redraws a group box's pressed state.
 * GetButtonIcon turns each BUTTON_ICON_TYPE into a fixed resource key and returns the stored
 * object as an Image, or null when nothing matches. The SetImageAdd overloads take that image, or
 * one passed in directly, and assign it to the control. On a UserGroupBox they also select an
 * image index and place the image either at an explicit point or where UIUtils.CalcTextPosition
 * puts an image-sized box for a ContentAlignment, plus a small pixel offset. The class keeps no
 * state of its own, and each try block swallows exceptions so a control can be left partly updated
 * without the caller knowing.
 */
using System;
using System.Drawing;
using System.Resources;

namespace WelleRex
{
    /// <summary>
    /// Stateless helpers: every member is static and works only on the control or enum value passed
    /// in, so calls need no set-up and no particular order.
    /// </summary>
    public static class UtilUserControl
    {

        /// <summary>
        /// Resolves an icon by mapping the enum value to a hard-coded resource key and fetching it
        /// through the application's ResourceManager. The result is null when the enum value has no
        /// case here, or when GetObject finds no resource under the key. A resource that exists but
        /// is not an Image makes the cast throw InvalidCastException. The SetImageAdd callers catch
        /// that, so a wrong resource type shows up only as a missing image.
        /// </summary>
        public static Image GetButtonIcon(BUTTON_ICON_TYPE type)
        {
            // Starting from null is what makes an enum value without a matching case fall through
            // the switch and return null, not throw.
            Image ret = null;
            // GetObject on this manager looks the key up for the current UI culture, falling back
            // to the neutral resources. Keys are matched case-sensitively unless IgnoreCase is set
            // on the manager, so each string below must match the resource name exactly.
            ResourceManager res_mgr = WelleRex.Properties.Resources.ResourceManager;

            // Each case only chooses a key string. Adding an icon needs both a new enum member and
            // a new case here, with a key that exactly matches a resource entry.
            switch (type)
            {
                case BUTTON_ICON_TYPE.NEW:
                    {
                        ret = (Image)res_mgr.GetObject("btn_new");
                    }
                    break;
                case BUTTON_ICON_TYPE.COPY:
                    {
                        ret = (Image)res_mgr.GetObject("btn_copy");
                    }
                    break;
                case BUTTON_ICON_TYPE.DELETE:
                    {
                        ret = (Image)res_mgr.GetObject("btn_delete");
                    }
                    break;
                case BUTTON_ICON_TYPE.SAVE:
                    {
                        ret = (Image)res_mgr.GetObject("btn_save");
                    }
                    break;
                case BUTTON_ICON_TYPE.SELECT:
                    {
                        ret = (Image)res_mgr.GetObject("btn_select");
                    }
                    break;
                case BUTTON_ICON_TYPE.EXIT:
                    {
                        ret = (Image)res_mgr.GetObject("btn_exit");
                    }
                    break;
                case BUTTON_ICON_TYPE.SEARCH:
                    {
                        ret = (Image)res_mgr.GetObject("btn_search");
                    }
                    break;
                case BUTTON_ICON_TYPE.SETUP:
                    {
                        ret = (Image)res_mgr.GetObject("btn_setup");
                    }
                    break;
                case BUTTON_ICON_TYPE.OPTION:
                    {
                        ret = (Image)res_mgr.GetObject("btn_option");
                    }
                    break;
                // The arrow, chart and similar small glyphs use an ico_ prefix instead of btn_, so
                // the key prefix cannot be derived from the enum name alone.
                case BUTTON_ICON_TYPE.ICO_ARROW:
                    {
                        ret = (Image)res_mgr.GetObject("ico_arrow");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_ARROW2:
                    {
                        ret = (Image)res_mgr.GetObject("ico_arrow2");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_ARROW3:
                    {
                        ret = (Image)res_mgr.GetObject("ico_arrow3");
                    }
                    break;
                case BUTTON_ICON_TYPE.CONFIRM:
                    {
                        ret = (Image)res_mgr.GetObject("btn_confirm");
                    }
                    break;
                case BUTTON_ICON_TYPE.CANCEL:
                    {
                        ret = (Image)res_mgr.GetObject("btn_cancel");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG48_ALERT:
                    {
                        ret = (Image)res_mgr.GetObject("msg48_alert");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG48_CANCEL:
                    {
                        ret = (Image)res_mgr.GetObject("msg48_cancel");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG48_DELETE:
                    {
                        ret = (Image)res_mgr.GetObject("msg48_delete");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG48_HELP:
                    {
                        ret = (Image)res_mgr.GetObject("msg48_help");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG48_INFORMATION:
                    {
                        ret = (Image)res_mgr.GetObject("msg48_Information");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG_ALERT:
                    {
                        ret = (Image)res_mgr.GetObject("msg_alert");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG_CANCEL:
                    {
                        ret = (Image)res_mgr.GetObject("msg_cancel");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG_CONFIRM:
                    {
                        ret = (Image)res_mgr.GetObject("msg_confirm");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG_RELOAD:
                    {
                        ret = (Image)res_mgr.GetObject("msg_reload");
                    }
                    break;
                case BUTTON_ICON_TYPE.MSG_STOP:
                    {
                        ret = (Image)res_mgr.GetObject("msg_stop");
                    }
                    break;
                case BUTTON_ICON_TYPE.DATE:
                    {
                        ret = (Image)res_mgr.GetObject("btn_date");
                    }
                    break;
                case BUTTON_ICON_TYPE.SEARCH2:
                    {
                        ret = (Image)res_mgr.GetObject("btn_search2");
                    }
                    break;
                // The enum name and resource key differ here: CUSTOMER_ADD_POINT resolves to
                // btn_point, not to a key built from the enum name.
                case BUTTON_ICON_TYPE.CUSTOMER_ADD_POINT:
                    {
                        ret = (Image)res_mgr.GetObject("btn_point");
                    }
                    break;
                case BUTTON_ICON_TYPE.TRUST:
                    {
                        ret = (Image)res_mgr.GetObject("btn_trust");
                    }
                    break;
                case BUTTON_ICON_TYPE.MEMO:
                    {
                        ret = (Image)res_mgr.GetObject("btn_memo");
                    }
                    break;
                case BUTTON_ICON_TYPE.PLUS:
                    {
                        ret = (Image)res_mgr.GetObject("btn_plus");
                    }
                    break;
                case BUTTON_ICON_TYPE.MINUS:
                    {
                        ret = (Image)res_mgr.GetObject("btn_minus");
                    }
                    break;
                case BUTTON_ICON_TYPE.SETUP2:
                    {
                        ret = (Image)res_mgr.GetObject("btn_setup2");
                    }
                    break;
                case BUTTON_ICON_TYPE.DISBURSE:
                    {
                        ret = (Image)res_mgr.GetObject("btn_disburse");
                    }
                    break;
                case BUTTON_ICON_TYPE.PRINT:
                    {
                        ret = (Image)res_mgr.GetObject("btn_print");
                    }
                    break;
                case BUTTON_ICON_TYPE.DATE2:
                    {
                        ret = (Image)res_mgr.GetObject("btn_date2");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_ARROW4:
                    {
                    ret = (Image)res_mgr.GetObject("ico_arrow4");
                    }
                    break;
                case BUTTON_ICON_TYPE.EXCEL:
                    {
                        ret = (Image)res_mgr.GetObject("btn_excel");
                    }
                    break;

                case BUTTON_ICON_TYPE.INCOME:
                    {
                        ret = (Image)res_mgr.GetObject("btn_income");
                    }
                    break;
                case BUTTON_ICON_TYPE.TIME:
                    {
                        ret = (Image)res_mgr.GetObject("btn_time");
                    }
                    break;
                case BUTTON_ICON_TYPE.ONLINE:
                    {
                        ret = (Image)res_mgr.GetObject("btn_online");
                    }
                    break;
                case BUTTON_ICON_TYPE.OFFLINE:
                    {
                        ret = (Image)res_mgr.GetObject("btn_offline");
                    }
                    break;
                case BUTTON_ICON_TYPE.TRANS:
                    {
                        ret = (Image)res_mgr.GetObject("btn_trans");
                    }
                    break;
                // INTRO maps to a bare key with no btn_ or ico_ prefix.
                case BUTTON_ICON_TYPE.INTRO:
                    {
                        ret = (Image)res_mgr.GetObject("intro");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_ARROW5:
                    {
                        ret = (Image)res_mgr.GetObject("ico_arrow5");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_CHART:
                    {
                        ret = (Image)res_mgr.GetObject("ico_chart");
                    }
                    break;
                case BUTTON_ICON_TYPE.DETAIL:
                    {
                        ret = (Image)res_mgr.GetObject("btn_detail");
                    }
                    break;
                // The title bar keys are camel-cased (titleBar1 to titleBar4), unlike the
                // underscore style of the other keys.
                case BUTTON_ICON_TYPE.TITLE_BAR1:
                    {
                        ret = (Image)res_mgr.GetObject("titleBar1");
                    }
                    break;
                case BUTTON_ICON_TYPE.TITLE_BAR2:
                    {
                        ret = (Image)res_mgr.GetObject("titleBar2");
                    }
                    break;
                case BUTTON_ICON_TYPE.TITLE_BAR3:
                    {
                        ret = (Image)res_mgr.GetObject("titleBar3");
                    }
                    break;
                case BUTTON_ICON_TYPE.TITLE_BAR4:
                    {
                        ret = (Image)res_mgr.GetObject("titleBar4");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_CLOSE:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_close");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_SETUP:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_setup");
                    }
                    break;
                case BUTTON_ICON_TYPE.GRID_ICO_OPTION:
                    {
                        ret = (Image)res_mgr.GetObject("grid_ico_option");
                    }
                    break;
                case BUTTON_ICON_TYPE.GRID_ICO_SUBMENU:
                    {
                        ret = (Image)res_mgr.GetObject("grid_ico_submenu");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_DISCOUNT:
                    {
                        ret = (Image)res_mgr.GetObject("ico_discount");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_TAX:
                    {
                        ret = (Image)res_mgr.GetObject("ico_tax");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_SERVICE:
                    {
                        ret = (Image)res_mgr.GetObject("ico_service");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_CUST_INFO:
                    {
                        ret = (Image)res_mgr.GetObject("ico_cust_info");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_REGIST:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_regist");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_SUMMARY:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_summary");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_MANAGE:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_manage");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_SALE_CLOSE:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_sale_close");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_PHONE:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_phone");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_STAFF:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_staff");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_RECEIPT:
                    {
                        ret = (Image)res_mgr.GetObject("ico_receipt");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_RECEIPT2:
                    {
                        ret = (Image)res_mgr.GetObject("ico_receipt2");
                    }
                    break;
                // The fourteen ICO_24PX_TYPE values map one to one onto ico_24px_typeN with the
                // same N. For example, ICO_24PX_TYPE7 resolves to ico_24px_type7.
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE1:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type1");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE2:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type2");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE3:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type3");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE4:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type4");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE5:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type5");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE6:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type6");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE7:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type7");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE8:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type8");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE9:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type9");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE10:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type10");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE11:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type11");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE12:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type12");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE13:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type13");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_24PX_TYPE14:
                    {
                        ret = (Image)res_mgr.GetObject("ico_24px_type14");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_ICO_SALE_READY:
                    {
                        ret = (Image)res_mgr.GetObject("main_ico_sale_ready");
                    }
                    break;
                case BUTTON_ICON_TYPE.BTN_SALE_CASHDRAW:
                    {
                        ret = (Image)res_mgr.GetObject("btn_sale_cashdraw");
                    }
                    break;
                case BUTTON_ICON_TYPE.BTN_SALE_ORDER_GO:
                    {
                        ret = (Image)res_mgr.GetObject("btn_sale_order_go");
                    }
                    break;
                case BUTTON_ICON_TYPE.BTN_SALE_RECALC:
                    {
                        ret = (Image)res_mgr.GetObject("btn_sale_recalc");
                    }
                    break;
                case BUTTON_ICON_TYPE.BTN_SALE_RECEIPT:
                             {
                        ret = (Image)res_mgr.GetObject("btn_sale_receipt");
                    }
                    break;
                case BUTTON_ICON_TYPE.BTN_SALE_MAIN_MENU:
                    {
                        ret = (Image)res_mgr.GetObject("btn_sale_main_menu");
                    }
                    break;
                case BUTTON_ICON_TYPE.ORDER_CASH:
                    {
                        ret = (Image)res_mgr.GetObject("order_cash");
                    }
                    break;
                case BUTTON_ICON_TYPE.ORDER_CREDIT:
                        {
                            ret = (Image)res_mgr.GetObject("order_credit");
                        }
                        break;
                case BUTTON_ICON_TYPE.ORDER_CUST_INFO:
                        {
                            ret = (Image)res_mgr.GetObject("order_cust_info");
                        }
                        break;
                case BUTTON_ICON_TYPE.ORDER_PACK:
                        {
                            ret = (Image)res_mgr.GetObject("order_pack");
                        }
                        break;
                case BUTTON_ICON_TYPE.ORDER_REFRESH:
                        {
                            ret = (Image)res_mgr.GetObject("order_refresh");
                        }
                        break;
                case BUTTON_ICON_TYPE.ORDER_SELECT_MENU:
                        {
                            ret = (Image)res_mgr.GetObject("order_select_menu");
                        }
                        break;
                case BUTTON_ICON_TYPE.ORDER_SERVICE:
                            {
                                ret = (Image)res_mgr.GetObject("order_service");
                            }
                            break;
                case BUTTON_ICON_TYPE.ORDER_MEMO:
                    {
                        ret = (Image)res_mgr.GetObject("order_memo");
                    }
                    break;
                case BUTTON_ICON_TYPE.ORDER_DISCOUNT:
                    {
                        ret = (Image)res_mgr.GetObject("order_discount");
                    }
                    break;
                case BUTTON_ICON_TYPE.ORDER_DISCOUNT2:
                    {
                        ret = (Image)res_mgr.GetObject("order_discount2");
                    }
                    break;
                case BUTTON_ICON_TYPE.ORDER_CANCEL:
                    {
                        ret = (Image)res_mgr.GetObject("order_cancel");
                    }
                    break;
                case BUTTON_ICON_TYPE.ORDER_OK:
                    {
                        ret = (Image)res_mgr.GetObject("order_ok");
                    }
                    break;
                case BUTTON_ICON_TYPE.CHK_OK:
                    {
                        ret = (Image)res_mgr.GetObject("chk_ok");
                    }
                    break;
                case BUTTON_ICON_TYPE.CHK_NO:
                    {
                        ret = (Image)res_mgr.GetObject("chk_no");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_CHECK:
                    {
                        ret = (Image)res_mgr.GetObject("ico_check");
                    }
                    break;
                case BUTTON_ICON_TYPE.BTN_SALE_CASHDRAW2:
                    {
                        ret = (Image)res_mgr.GetObject("btn_sale_cashdraw2");
                    }
                    break;
                case BUTTON_ICON_TYPE.MAIN_DISABLE_CLOSE:
                    {
                        ret = (Image)res_mgr.GetObject("main_disable_close");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_CHART2:
                    {
                        ret = (Image)res_mgr.GetObject("ico_chart2");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_16PX_LOCK:
                    {
                        ret = (Image)res_mgr.GetObject("ico_16px_lock");
                    }
                    break;
                case BUTTON_ICON_TYPE.PRINT2:
                    {
                        ret = (Image)res_mgr.GetObject("btn_print2");
                    }
                    break;
                // WALLET resolves to the key order_walet exactly as spelled here. Changing the
                // spelling in either the key or the resource name breaks the lookup, and the icon
                // comes back null.
                case BUTTON_ICON_TYPE.WALLET:
                    {
                        ret = (Image)res_mgr.GetObject("order_walet");
                    }
                    break;
                // CHECK is separate from ICO_CHECK and CHK_OK: it reads the ks_CheckedPressed
                // resource, which does not follow the naming pattern of the other keys.
                case BUTTON_ICON_TYPE.CHECK:
                    {
                        ret = (Image)res_mgr.GetObject("ks_CheckedPressed");
                    }
                    break;
                case BUTTON_ICON_TYPE.BARCODE:
                    {
                        ret = (Image)res_mgr.GetObject("barcode");
                    }
                    break;
                case BUTTON_ICON_TYPE.ICO_FEE:
                    {
                        ret = (Image)res_mgr.GetObject("ico_fee");
                    }
                    break;
            }

            // A single exit point. The value is null for any enum value not listed above or any
            // key with no resource behind it, so callers must null-check before using it.
            return ret;
        }

        /// <summary>
        /// Updates the pressed look of a group box. A disabled box is left untouched, so pressing a
        /// disabled control never changes its appearance. Otherwise the flag is stored first and
        /// Redraw is called afterwards, so the repaint reads the new state.
        /// </summary>
        public static void StyleButtonClick(bool isPress, UserGroupBox gb)
        {
            if(!gb.Enabled)
            {
                return;
            }

            gb.IsPressed = isPress;
            gb.Redraw();
        }

        public static void StyleButtonClick(bool isPress, GlassButton gb)
        {
            if(!gb.Enabled)
            {
                return;
            }
        }

        /// <summary>
        /// Attaches an enum-selected icon to a group box and places it by alignment. A null icon
        /// returns before anything is touched, so the box keeps its previous image. Any exception,
        /// including a bad resource cast from GetButtonIcon, is swallowed. If a later setter
        /// throws, the box can end up with the new Image but its old index or location.
        /// </summary>
        public static void SetImageAdd(UserGroupBox gb, BUTTON_ICON_TYPE type, ContentAlignment align)
        {
            try
            {
                Image img = UtilUserControl.GetButtonIcon(type);
                if(img == null)
                {
                    return;
                }

                gb.Image = img;
                // Selects the index one below the count the box reports after the assignment. With
                // a count of 3 this is index 2, and with a count of 0 it would be -1.
                gb.ImageSelectIndex = gb.ImagesCount - 1;
                // The layout box is the control's own area with its origin at 0,0, so the computed
                // position is relative to the control and not to its parent.
                Rectangle rc = new Rectangle(new Point(0, 0), new Size(gb.Width, gb.Height));
                // CalcTextPosition places a box of the image's width and height inside that area
                // according to the requested alignment. The image's pixel size, not the control's,
                // sets the box's extent.
                Point pt = UIUtils.CalcTextPosition(align, rc, new SizeF(img.Width, img.Height));

                // The vertical nudge depends on the control's height: boxes under 60 pixels tall
                // get no extra offset, and boxes 60 pixels or taller get 3. For example, a height
                // of 40 gives 0, while a height of 60 or 80 gives 3.
                int addIndex = ((gb.Height < 60) ? 0 : 3);
                // The image is always shifted 3 pixels right of the aligned point, plus the
                // height-based vertical offset. For example, an aligned point of (10,20) becomes
                // (13,20) on a 40-pixel box and (13,23) on an 80-pixel box.
                gb.ImageLocation = new Point(pt.X + 3, pt.Y + addIndex);
            }
            catch
            {
            }
        }

        /// <summary>
        /// The GlassButton version resolves the same icon, but the only change it makes to the
        /// button is its Image property. A null icon leaves the button unchanged, and exceptions
        /// are swallowed as in the group box version.
        /// </summary>
        public static void SetImageAdd(GlassButton gb, BUTTON_ICON_TYPE type, ContentAlignment align)
        {
            try
            {
                Image img = UtilUserControl.GetButtonIcon(type);
                if(img == null)
                {
                    return;
                }

                gb.Image = img;
                Rectangle rc = new Rectangle(new Point(0, 0), new Size(gb.Width, gb.Height));
                Point pt = UIUtils.CalcTextPosition(align, rc, new SizeF(img.Width, img.Height));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves the icon by enum value, then hands it to the explicit-point overload. This try
        /// block covers failures in the resource lookup and cast, while the overload it calls
        /// guards its own property assignments.
        /// </summary>
        public static void SetImageAdd(UserGroupBox gb, BUTTON_ICON_TYPE type, Point pt)
        {
            try
            {
                Image img = UtilUserControl.GetButtonIcon(type);
                if(img == null)
                {
                    return;
                }
                SetImageAdd(gb, img, pt);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Places an already-loaded image at a caller-given point with no alignment step and no
        /// offset. Unlike the alignment overloads, the point is applied exactly as passed. As in
        /// those overloads, the selected index becomes one less than the reported image count.
        /// </summary>
        public static void SetImageAdd(UserGroupBox gb, Image img, Point pt)
        {
            try
            {
                gb.Image = img;
                gb.ImageSelectIndex = gb.ImagesCount - 1;
                Rectangle rc = new Rectangle(new Point(0, 0), new Size(gb.Width, gb.Height));

                gb.ImageLocation = new Point(pt.X, pt.Y);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Converts the Icon to a bitmap and forwards it to the Image-and-alignment overload. The
        /// conversion runs outside any try block, so a null Icon throws NullReferenceException to
        /// the caller instead of being swallowed.
        /// </summary>
        public static void SetImageAdd(UserGroupBox gb, Icon img, ContentAlignment align)
        {
            SetImageAdd(gb, img.ToBitmap(), align);
        }

        /// <summary>
        /// Same placement as the enum-based alignment overload, but for an image the caller
        /// supplies. A null image returns early, leaving the box as it was.
        /// </summary>
        public static void SetImageAdd(UserGroupBox gb, Image img, ContentAlignment align)
        {
            try
            {
                if(img == null)
                {
                    return;
                }

                gb.Image = img;
                gb.ImageSelectIndex = gb.ImagesCount - 1;
                Rectangle rc = new Rectangle(new Point(0, 0), new Size(gb.Width, gb.Height));
                Point pt = UIUtils.CalcTextPosition(align, rc, new SizeF(img.Width, img.Height));

                // Here the offset is a fixed 3 pixels on both axes whatever the control's height,
                // so an aligned point of (10,20) always becomes (13,23). Only the enum-based
                // overload varies the vertical offset with height.
                gb.ImageLocation = new Point(pt.X + 3, pt.Y + 3);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets a group box's image at an exact location and selects index 0. The enum-based
        /// SetImageAdd overloads select the last index instead. A null logo returns without
        /// changing the box, and any exception from the property setters is caught and discarded.
        /// </summary>
        public static void SetGBoxImage(UserGroupBox gb, Image logo, Point location)
        {
            try
            {
                if(logo == null)
                {
                    return;
                }
                gb.Image = logo;
                gb.ImageLocation = location;
                gb.ImageSelectIndex = 0;
            }
            catch(Exception _exception)
            {
            }

        }

        /// <summary>
        /// For a GlassButton only the Image property is assigned; a null logo returns first so the
        /// button keeps its current image. Exceptions from the assignment are caught and discarded.
        /// </summary>
        public static void SetGBoxImage(GlassButton gb, Image logo, Point location)
        {
            try
            {
                if(logo == null)
                {
                    return;
                }
                gb.Image = logo;
            }
            catch(Exception _exception)
            {
            }
        }

    }
}
