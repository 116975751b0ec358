/*
 * A custom WinForms container control that paints a rounded, shadowed, gradient panel carrying two
 * text labels, optional extra text items and an optional image. Almost every public property
 * passes its value to one of five settings objects (border, background, shadow and two labels) and
 * then calls Redraw. Redraw throws away the cached back-buffer bitmap and invalidates the control.
 * OnPaint rebuilds that bitmap through Draw only when it is missing, so the bitmap is the state
 * shared between the setters and painting. Draw first runs CalculateBound to shrink the working
 * rectangle past the outer shadow and the border, then paints the layers back to front. In button
 * mode, mouse down and up switch the pressed state on every settings object and can swap between
 * two images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections.Generic;

namespace WelleRex {
	/// <summary>
	/// 사용자 정의 GroupBox.
	/// </summary>
	[ToolboxItemFilter("Custom Control"), Designer(typeof(System.Windows.Forms.Design.ParentControlDesigner)), ToolboxItem(true)]
	public class UserGroupBox : System.Windows.Forms.UserControl, System.ComponentModel.IContainer {
        /// <summary>
        /// Extra text items painted by DrawAdditionText on top of the background, in addition to
        /// the two labels; SetKSTextData replaces the whole list, and Draw skips the list when it
        /// is null or empty.
        /// </summary>
        private List<KSTextData> _ksTextList;
		/// <summary>
		/// These five settings objects hold every visual option. The constructor creates all of
		/// them before any forwarding property is touched, because each forwarding getter and
		/// setter dereferences one of them.
		/// </summary>
		private CBorderProperty border;
		private CBackgroundProperty background;
		private CShadowProperty shadow;
		/// <summary>
		/// Two independent labels, each with its own text, font, colours and alignment; label is
		/// drawn first and label2 is drawn over it.
		/// </summary>
		private CLabelProperty label;
		private CLabelProperty label2;

		/// <summary>
		/// Holds the images added through the Image setter; only the one at imgIndex is drawn.
		/// </summary>
		private System.Windows.Forms.ImageList imgList;
		/// <summary>
		/// Index into imgList of the image to draw; -1 means no image is drawn, and that is the
		/// value after construction.
		/// </summary>
		private int imgIndex;
		/// <summary>
		/// Top-left point, in the back buffer's client coordinates, where the selected image is
		/// drawn.
		/// </summary>
		private Point imgLocation;

		// 보더영역을 포함한 배경을 그릴때 표시된 영역.
		private Rectangle bounds;
		// 그라데이션등 백그러운드 영역.
		private Rectangle rectBK;
		// 코너 라운드.
		private int round;
		// 라운드 사각형 그리는 방법.
		private CornerRoundMode cornerRoundMode;
		// DB 백버퍼.
		private Bitmap bmpBackBuffer;

		/// <summary>
		/// When true and exactly two images are loaded, the mouse handlers switch imgIndex to 1 on
		/// press and back to 0 on release.
		/// </summary>
		private bool _isClickedUpdateImage = false;

		private System.ComponentModel.IContainer components;

        #region PropertyData
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"),System.ComponentModel.Description("DisableGradientColor1")]
		public Color DisableGradientColor1
		{
			get { return background.DisableGradientColor1; }
			// Every visual setter in this region follows the same pattern: it stores the value in
			// the settings object that owns it, then calls Redraw so the cached bitmap is
			// discarded and rebuilt on the next paint.
			set
			{
				background.DisableGradientColor1 = value;
				this.Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("DisableGradientColor2")]
		public Color DisableGradientColor2
		{
			get { return background.DisableGradientColor2; }
			set
			{
				background.DisableGradientColor2 = value;
				this.Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("DisableInnerColor")]
		public Color DisableInnerColor
		{
			get { return background.DisableInnerColor; }
			set
			{
				background.DisableInnerColor = value;
				this.Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelDisableColor")]
		public Color LabelDisableColor
		{
			// Applies to the first label only; LabelDisableColor2 below sets the same option on
			// label2.
			get { return label.DisableColor; }
			set
			{
				label.DisableColor = value;
				this.Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelDisableColor")]
		public Color LabelDisableColor2
		{
			get { return label2.DisableColor; }
			set
			{
				label2.DisableColor = value;
				this.Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelDisableStyleColor")]
		public Color LabelDisableStyleColor
		{
			// The style back colour used for the first label's text while disabled;
			// LabelDisableStyleColor2 holds the same option for label2.
			get { return label.DisableTextStyleBackColor; }
			set
			{
				label.DisableTextStyleBackColor = value;
				this.Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelDisableStyleColor2")]
		public Color LabelDisableStyleColor2
		{
			get { return label2.DisableTextStyleBackColor; }
			set
			{
				label2.DisableTextStyleBackColor = value;
				this.Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("객체에 이미지가 2개일 경우 마우스를 눌렀을 떄 1번째 이미지 표시, 마우스를 땠을 때 2번째 이미지 표시한다.")]
		public bool IsClickedUpdateImage
		{
			// A plain flag with no redraw; it only changes what the mouse handlers do on the next
			// press and release.
			get { return _isClickedUpdateImage; }
			set { _isClickedUpdateImage = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"),System.ComponentModel.Description("키 값을 저장하기 위함")]
		public string Key
		{
			// Stored as given and not read by any drawing or input code in this class; it starts
			// as an empty string from the _key initializer.
			get{return _key;}
			set { _key = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect")]
		[System.ComponentModel.Description("Settings of the border around the chart.")]
		public CBorderProperty Border
		{
			// Replaces the whole border settings object without redrawing. After that,
			// BorderWidth, BorderColor and the other border forwarders read and write the new
			// object.
			get { return border; }
			set { border = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("Chart background style and colors.")]
		public CBackgroundProperty Background
		{
			// Replaces the background settings object without redrawing; the gradient, press, glow
			// and shine forwarders all go through it afterwards.
			get { return background; }
			set { background = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("Look and feel of the label at the bottom of each bar.")]
		public CLabelProperty Label
		{
			// Label and Label2 expose the same objects that GroupBoxText, LabelFont and the other
			// label forwarders use, so a change made through either path reaches the same
			// settings.
			get { return label; }
			set { label = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("Look and feel of the label at the bottom of each bar.")]
		public CLabelProperty Label2
		{
			get { return label2; }
			set { label2 = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("Settings of the shadows around the chart.")]
		public CShadowProperty Shadow
		{
			// Replaces the shadow settings object without redrawing; CalculateBound and Draw read
			// its Mode and widths on the next rebuild.
			get { return shadow; }
			set { shadow = value; }
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("Round")]
		public int Round
		{
			get
			{
				return round;
			}
			set
			{
                // The field takes any value, but only a positive radius is copied to border,
                // background and shadow and triggers a redraw. Setting 0 leaves the getter
                // returning 0 while the three settings objects keep their previous radius, which
                // is 12 after construction.
                round = value;
                if (value > 0)
                {
					border.Round = round;
					background.Round = round;
					shadow.Round = round;

					Redraw();
				}
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("BorderWidth")]
		public int BorderWidth
		{
			get
			{
				return border.Width;
			}
			set
			{
                // Zero or negative widths are ignored, so border.Width and the picture stay
                // unchanged; for example, BorderWidth = 0 keeps the constructor's width of 1.
                if (value > 0)
                {
					border.Width = value;
					Redraw();
				}
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("BorderVisible")]
		public bool IsVisibleBorder
		{
			get
			{
				return border.Visible;
			}
			set
			{
				// Turning the border off also removes its inset in CalculateBound, so the inner
				// area grows by the border width on every side.
				border.Visible = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("BorderColor")]
		public Color BorderColor
		{
			get
			{
				return border.Color;
			}
			set
			{
				border.Color = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("GradientColor1")]
		public Color GradientColor1
		{
			get { return background.GradientColor1; }
			set
			{
                background.GradientColor1 = value;
				Redraw();
			}
		}		
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("GradientColor2")]
		public Color GradientColor2
		{
			get
			{
				return background.GradientColor2;
			}
			set
			{
                background.GradientColor2 = value;
				Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("GradientColor1")]
		public Color PressGradientColor1
		{
			get { return background.PressGradientColor1; }
			set
			{
				// Press colours are stored without calling Redraw. They show up once something
				// else discards the buffer, which the mouse handlers do right after they change
				// the pressed state.
				background.PressGradientColor1 = value;
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("GradientColor2")]
		public Color PressGradientColor2
		{
			get
			{
				return background.PressGradientColor2;
			}
			set
			{
				background.PressGradientColor2 = value;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("PaintingMode")]
		public CBackgroundProperty.PaintingModes PaintMode
		{
			get
			{
				return background.PaintingMode;
			}
			set
			{
                // The painting mode is stored on background; the constructor's default is
                // LinearGradient.
                background.PaintingMode = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("InnerColor")]
		public Color InnerColor
		{
			get
			{
				return background.InnerColor;
			}
			set
			{
                background.InnerColor = value;
				Redraw();
			}
		}
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("PressInnerColor")]
        public Color PressBorderColor
        {
            get
            {
                return border.PressBorderColor;
            }
            set
            {
                // Writes the border's pressed colour. Like the other press settings, it does not
                // redraw.
                border.PressBorderColor = value;
            }
        }
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("PressInnerColor")]
        public Color PressInnerColor
        {
            get
            {
                return background.PressInnerColor;
            }
            set
            {
                background.PressInnerColor = value;
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("IsButtonMode")]
        public bool IsButtonMode
        {
            get
            {
                return background.IsButtonMode;
            }
            set
            {
                // Gates both mouse handlers: while this is false, presses never change IsPressed
                // or the image index.
                background.IsButtonMode = value;
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("IsPressedInnerShadow")]
        public bool IsPressedInnerShadow
        {
            get
            {
                return background.IsPressInnerShadow;
            }
            set
            {
                background.IsPressInnerShadow = value;
            }
        }
        [System.ComponentModel.Browsable(false), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("IsPressed")]
        public bool IsPressed
        {
            get
            {
                // Hidden from the property grid because it is runtime state. The setter passes the
                // same value to background, both labels and border so every layer paints in the
                // same state. It does not redraw, so callers such as the mouse handlers call
                // Redraw afterwards.
                return background.IsPressed;
            }
            set
            {
                background.IsPressed = value;
                Label.IsPressed = value;
                Label2.IsPressed = value;
                border.IsPressed = value;
            }
        }

        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("CornerRoundMode")]
        public CornerRoundMode CornerRoundMode
        {
            get
            {
                return cornerRoundMode;
            }
            set
            {
                // Unlike Round, every mode value is stored and copied to border, background and
                // shadow before the bitmap is discarded.
                cornerRoundMode = value;

                border.CornerRoundMode = value;
                background.CornerRoundMode = value;
                shadow.CornerRoundMode = value;

                Redraw();
            }
        }
        
        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("IsGlowShine")]
		public bool IsGlowShine
		{
			get
			{
				return background.IsGlowShine;

			}
			set
			{
                background.IsGlowShine = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ShadowMode")]
		public CShadowProperty.Modes ShadowMode
		{
			get
			{
				return shadow.Mode;
			}
			set
			{
                // The mode decides which shadow rectangles CalculateBound sets and how far it
                // shrinks bounds. It also decides whether Draw offsets text by WidthOuter.
                shadow.Mode = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ShadowWidthOuter")]
		public int ShadowWidthOuter
		{
			get
			{
				return shadow.WidthOuter;
			}
			set
			{
                // With an outer shadow, this width is removed from each side of the working
                // rectangle. Raising it by 1 therefore shrinks the area left for border and
                // background by 2 pixels in each direction.
                shadow.WidthOuter = value;
				this.Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ShadowWidthInner")]
		public int ShadowWidthInner
		{
			get
			{
				return shadow.WidthInner;
			}
			set
			{
                shadow.WidthInner = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ShadowColorOuter")]
		public Color ShadowColorOuter
		{
			get
			{
				return shadow.ColorOuter;
			}
			set
			{
                shadow.ColorOuter = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ShadowColorInner")]
		public Color ShadowColorInner
		{
			get
			{
				return shadow.ColorInner;
			}
			set
			{
                shadow.ColorInner = value;
				Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("Text")]
		public string GroupBoxText
		{
			get
			{
				return label.Text;
			}
			set
			{
				// Text of the first label; the constructor sets it to an empty string.
				label.Text = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelFont")]
		public Font LabelFont
		{
			get { return label.Font; }
			set
			{
				// The font goes through label.FontSet instead of a property assignment, while the
				// getter reads label.Font directly.
				label.FontSet(value);
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("IsVisibleLabel")]
		public bool IsVisibleLabel
		{
			get
			{
				return label.Visible;
			}
			set
			{
				label.Visible = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelColor")]
		public Color LabelColor
		{
			get { return label.Color; }
			set
			{
				label.Color = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelColor")]
		public Color PressColor
		{
			get { return label.PressColor; }
			set
			{
                // The getter reads only the first label, but the setter writes the same pressed
                // text colour to both labels. DrawAdditionText also uses this colour for every
                // extra text item while the control is pressed.
                label.PressColor = value;
                Label2.PressColor = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelTextAlign")]
		public ContentAlignment FontAlign
		{
			get
			{
				// this.Label returns the same object as the label field, so these alignment
				// accessors act on the first label just as the field-based forwarders do.
				return this.Label.ContentAlignText;
			}
			set
			{
				this.Label.ContentAlignText = value;
				this.Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelTextAlign")]
		public Size TextGap
		{
			get
			{
                return this.Label.TextGap;
			}
			set
			{
                // The gap is stored on the first label and takes effect when that label's DrawText
                // runs during the next rebuild.
                this.Label.TextGap = value;
                this.Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelFont")]
		public WelleRex.View.KSUserControl.TextStylesEnum LabelTextStyle
		{
			get { return label.TextStyle; }
			set
			{
				label.TextStyle = value;
                Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelFont")]
		public Color LabelTextStyleBackColor
		{
			get
			{
                return label.TextStyleBackColor;
			}
			set
			{
                label.TextStyleBackColor = value;
				Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelFont")]
		public Color LabelTextStyleBackColor2
		{
			get
			{
                return label2.TextStyleBackColor;
			}
			set
			{
                label2.TextStyleBackColor = value;
				Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelFont")]
		public WelleRex.View.KSUserControl.TextStylesEnum LabelTextStyle2
		{
			get { return label2.TextStyle; }
			set
			{
				label2.TextStyle = value;
				Redraw();
			}
		}


		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("Text")]
		public string GroupBoxText2
		{
			get
			{
				return label2.Text;
			}
			set
			{
				label2.Text = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelFont")]
		public Font LabelFont2
		{
			get { return label2.Font; }
			set
			{
				label2.FontSet(value);
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("IsVisibleLabel")]
		public bool IsVisibleLabel2
		{
			get
			{
				return label2.Visible;
			}
			set
			{
				label2.Visible = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelColor")]
		public Color LabelColor2
		{
			get { return label2.Color; }
			set
			{
				label2.Color = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelTextAlign")]
		public ContentAlignment FontAlign2
		{
			get
			{
				return this.Label2.ContentAlignText;
            }
            set
            {
                // Second-label counterpart of FontAlign; it changes only label2's alignment.
                this.Label2.ContentAlignText = value;
                this.Redraw();
            }
        }

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("LabelTextAlign")]
		public Size TextGap2
		{
			get
			{
                return this.Label2.TextGap;
			}
			set
			{
                this.Label2.TextGap = value;
                this.Redraw();
			}
		}


		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("BackColorGlow")]
		public double BackColorGlowValue
		{
			get
			{
				return background.OpacityGlowValue;

			}
			set
			{
				// 0 ~ 255
                background.OpacityGlowValue = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("BackColorShine")]
		public int BackColorShineValue
		{
			get
			{
				return background.OpacityShainValue;
			}
			set
			{
				// 0 ~ 255
                background.OpacityShainValue = value;
				Redraw();
			}
		}
		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("BackColorShineRate")]
		public float ShineRate
		{
			get
			{
				// 0.0 ~ 1.0
				return background.ShainRate;
			}
			set
			{
				background.ShainRate = value;
				Redraw();
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ImageListCount")]
		public int ImagesCount
		{
			get
			{
				// Counts every image added through Image, including the 1x1 placeholder added when
				// null is assigned, so placeholders also count toward the two-image check in the
				// mouse handlers.
				return imgList.Images.Count;
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ImageList")]
		public Image Image
		{
			// Write-only, and each assignment appends instead of replacing, so assigning twice
			// leaves two images at indices 0 and 1.
			set
			{
                // A null value still appends a blank 1x1 bitmap, so the image count still grows by
                // one for each assignment; this branch leaves ColorDepth as it was.
                if (value == null)
                {
                    Bitmap tmpImg = new Bitmap(1, 1);
                    imgList.ImageSize = new Size(1, 1);
                    imgList.Images.Add(tmpImg);
                    return;
                }

                // The list's image size is set to the incoming image's dimensions just before the
                // image is added.
                imgList.ColorDepth = ColorDepth.Depth32Bit;
				imgList.ImageSize = new Size(value.Width, value.Height);
				imgList.Images.Add(value);
			}
		}

		[System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ImageList.SelectIndex")]
		public int ImageSelectIndex
		{
			get
			{
				return imgIndex;
			}
			set
			{
                // With no images loaded, the index is forced to -1 and no redraw happens.
                if (imgList.Images.Count == 0)
                {
					imgIndex = -1;
					return;
				}
				// An index past the last image becomes -1, meaning no image. For example, with two
				// images loaded, 1 stays 1 while 2 becomes -1.
				imgIndex = imgList.Images.Count - 1 < value ? -1 : value;

				Redraw();
			}
		}

        [System.ComponentModel.Browsable(true), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Visual Rect"), System.ComponentModel.Description("ImageLocation")]
        public Point ImageLocation
        {
            get
            {
                return imgLocation;
            }
            set
            {
                // Moving the image needs a full rebuild because the image is painted into the
                // cached bitmap, not onto the screen directly.
                imgLocation = value;
                Redraw();
            }
        }
        public List<KSTextData> SetKSTextData
        {
            // Write-only and does not call Redraw. The list reference is kept as given, so later
            // changes to that list appear whenever the bitmap is next rebuilt.
            set { _ksTextList = value; }
        }

        private string _key = string.Empty;
        #endregion

        #region Event Method
        public UserGroupBox() {
			// Double buffering, all painting in WM_PAINT and user painting are turned on before
			// anything else so that the control draws everything itself; UpdateStyles applies the
			// new styles.
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);

			UpdateStyles();

			// The settings objects must exist before the property assignments below, because each
			// forwarding setter dereferences them.
			border = new CBorderProperty();
			background = new CBackgroundProperty();
			shadow = new CShadowProperty();
			label = new CLabelProperty();
			label2 = new CLabelProperty();

			// The default list uses 32-bit colour and 32x32 images until the Image setter changes
			// the size.
			imgList = new System.Windows.Forms.ImageList();
			imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			imgList.ImageSize = new System.Drawing.Size(32, 32);
			imgIndex = -1;

			this.bounds = new Rectangle(0, 0, 0, 0);
			

			// The chain runs right to left, so the Round property setter runs first. Because 12 is
			// positive, it already pushes 12 to all three objects and calls Redraw; the chained
			// assignments then write the same 12 again.
			this.border.Round = this.background.Round = this.shadow.Round = this.Round = 12;
			// Same chaining for the corner mode. NONE matches no case in CreateRoundRectangle, so
			// all four corners stay rounded there.
			this.border.CornerRoundMode = this.background.CornerRoundMode = this.shadow.CornerRoundMode = this.CornerRoundMode = CornerRoundMode.NONE;

			this.IsVisibleBorder = true;
			this.BorderWidth = 1;
			// Default look: a visible 1-pixel border, a two-colour linear gradient from white to a
			// light gray, and black pressed gradient colours, all given as hex strings.
			this.BorderColor = UIUtils.ConvertToColor("#bbbbbb");
			this.background.GradientColor1 = UIUtils.ConvertToColor("#ffffff");
			this.background.GradientColor2 = UIUtils.ConvertToColor("#eeeeee");
            this.background.PressGradientColor1 = UIUtils.ConvertToColor("#000000");
            this.background.PressGradientColor2 = UIUtils.ConvertToColor("#000000");
            this.background.PaintingMode = CBackgroundProperty.PaintingModes.LinearGradient;
			this.GroupBoxText = "";

            // Disabled colours are set here. IsEnable starts true to match a new control, and
            // UserGroupBox_EnabledChanged keeps it in step afterwards.
            this.background.DisableGradientColor1 = Color.Gray;
            this.background.DisableGradientColor2 = Color.Gray;
            this.background.DisableInnerColor = Color.DimGray;
            this.background.IsEnable = true;

			this.LabelDisableColor = Color.Gainsboro;
			this.LabelDisableColor2 = Color.Gainsboro;

			this.LabelDisableStyleColor = Color.DimGray;
			this.LabelDisableStyleColor2 = Color.White;
            // Starts with an empty extra-text list, so Draw has a list to check even if
            // SetKSTextData is never called.
            _ksTextList = new List<KSTextData>();
            // InitializeComponent sets the default size and hooks SizeChanged to Redraw. After a
            // resize, the bitmap sized to the old client area is discarded.
            InitializeComponent();

            EnabledChanged += UserGroupBox_EnabledChanged;

			// A null buffer means OnPaint must build a new one; the setters above already called
			// Redraw, which also leaves it null.
			bmpBackBuffer = null;
			this.MouseDown += UserGroupBox_MouseDown;
			this.MouseUp += UserGroupBox_MouseUp;
		}

        void UserGroupBox_EnabledChanged(object sender, EventArgs e)
        {
            // The Enabled state is copied to background and both labels, but not to border. The
            // buffer is then discarded so the next paint uses the new state.
            this.background.IsEnable = this.Enabled;
            this.label.IsEnable = this.Enabled;
            this.label2.IsEnable = this.Enabled;
            Redraw();
        }

        private void UserGroupBox_MouseUp(object sender, MouseEventArgs e)
		{
            // Release acts only in button mode on an enabled control, the same condition the press
            // handler checks.
            if (IsButtonMode && this.Enabled)
            {
                this.IsPressed = false;

				// With the swap flag set and exactly two images, release shows image 0. The field
				// is written directly, skipping ImageSelectIndex's range check and redraw, so the
				// Redraw call below does the repaint.
				if (_isClickedUpdateImage && ImagesCount == 2) {
					imgIndex = 0;							
				}
                this.Redraw();
                
            }
		}
		private void UserGroupBox_MouseDown(object sender, MouseEventArgs e)
		{
			if (IsButtonMode && this.Enabled)
			{
				// Sets the pressed state on every layer through IsPressed, then rebuilds so the
				// press colours and styles appear at once.
				this.IsPressed = true;

				// With the swap flag set and exactly two images, press shows image 1.
				if (_isClickedUpdateImage && ImagesCount == 2) {
					imgIndex = 1;
				}
				this.Redraw();
				
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Anti-aliasing is set on the screen graphics; the layers themselves are drawn on the
			// bitmap's own Graphics inside Draw.
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			// The bitmap is rebuilt only when construction or Redraw has left it null. Plain
			// repaints, such as when another window uncovers the control, just copy the cached
			// pixels.
			if (bmpBackBuffer == null)
			{
                this.Draw(ref bmpBackBuffer);
			}
			if (bmpBackBuffer != null)
			{
                // The source and destination are the same clip rectangle, so only the invalidated
                // region is copied from the buffer, at 1:1 pixel scale.
                e.Graphics.DrawImage(bmpBackBuffer, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);
			}
		}
		private void UserGroupBox_SizeChanged(object sender, EventArgs e)
		{
            // Resizing calls Redraw because the cached bitmap was created at the old ClientSize.
            Redraw();
		}

		public void Redraw()
		{
            // Disposing and nulling the buffer is what makes the next OnPaint call Draw;
            // Invalidate then queues that paint. Several Redraw calls before one paint still cause
            // only one rebuild.
            if (bmpBackBuffer != null)
            {
				bmpBackBuffer.Dispose();
				bmpBackBuffer = null;
			}
			this.Invalidate();
		}
		#endregion

		/// <summary>
		/// Draws the control into the back buffer using the settings given.
		/// </summary>
		/// <param name="bmp">The back buffer bitmap; created when null.</param>
		private void Draw(ref Bitmap bmp)
		{
			// A null bitmap is created at the current client size. Draw is only called from
			// OnPaint with the cached field, so this is where the back buffer gets allocated.
			if (bmp == null)
			{
				bmp = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
			}

			using (Graphics gr = Graphics.FromImage(bmp))
			{
				// bounds and rectBK must be computed first, because the SetRect calls inside
				// CalculateBound give the shadow and border the rectangles they draw into.
				this.CalculateBound(bmp.Size);

                // Layers paint back to front: shadow, border, then background filling rectBK, with
                // text and image on top. Reordering these calls changes which layer covers which.
                shadow.Draw(gr, BackColor);
				border.Draw(gr);				
                Background.Draw(gr,rectBK);

				// The text offset equals WidthOuter only when the mode is exactly Outer; every
				// other mode gives 0.
				int shOffset = shadow.Mode == CShadowProperty.Modes.Outer ? shadow.WidthOuter : 0;

                if (_ksTextList != null && _ksTextList.Count > 0) { 
                    DrawAdditionText(gr, shOffset);
                }

                // Both labels receive the bitmap size and the control's Bounds property, which is
                // its rectangle in parent coordinates, not the bounds field computed above.
                Label.DrawText(gr, bmp.Size, this.Bounds, shOffset);

                // 두번째 텍스트 출력
                Label2.DrawText(gr, bmp.Size, this.Bounds, shOffset);

                // The image is drawn last and only when an index is selected. It is painted at its
                // own size, with its top-left corner at ImageLocation.
                if (this.imgList.Images.Count != 0 && ImageSelectIndex != -1)
                {
                    try
                    {
                        // The list's ImageSize is reset to the selected image's width and height
                        // before that image is drawn.
                        int width = this.imgList.Images[ImageSelectIndex].Width;
                        int height = this.imgList.Images[ImageSelectIndex].Height;

                        this.imgList.ColorDepth = ColorDepth.Depth32Bit;
                        this.imgList.ImageSize = new Size(width, height);

                        gr.DrawImage(this.imgList.Images[ImageSelectIndex], ImageLocation);


                    }
                    catch(Exception)
                    {
                    }
                }
            }
		}
        private void DrawAdditionText(Graphics g, int shBorderSize)
        {
            // Each text box is the working bounds minus the outer shadow width on each side, minus
            // 1 more pixel. For example, bounds of 175x69 with shBorderSize 3 give 169x63, then
            // 168x62.
            Size kstextSize = new Size(bounds.Width - (shBorderSize * 2), bounds.Height - (shBorderSize * 2)) - new Size(1, 1);
            string txt = string.Empty;
            foreach (KSTextData item in _ksTextList)
            {
                // The verbatim pattern is the four characters backslash, r, backslash, n. Escape
                // text stored literally in an item therefore becomes a real line break, while
                // actual control characters are left as they are.
                txt = item.text.Replace(@"\r\n", Environment.NewLine);
                // Each item takes its own top-left from detailLoc, but all items share the same
                // width and height, so items are placed absolutely instead of being stacked.
                Rectangle rtLabel = new Rectangle(item.detailLoc.X, item.detailLoc.Y, kstextSize.Width, kstextSize.Height);
                try
                {
                    // While the control is pressed, every item uses the labels' press colour and
                    // the default text style instead of its own colour and style.
                    Color tmpColor = this.IsPressed? this.PressColor:item.textColor;
                    View.KSUserControl.TextProperty tp = new View.KSUserControl.TextProperty();
                    tp.Font = item.font;
                    tp.TextAlignment = item.textAlign;
                    tp.Color = tmpColor;
                    tp.TextStyle = this.IsPressed ? View.KSUserControl.TextStylesEnum.Default : item.textStyle;
                    
                    // Each item is drawn inside its own try, so an exception on one item moves on
                    // to the next item.
                    View.KSUserControl.UtilDraw.DrawText(g, rtLabel,tp, item.textStyleBackColor, txt);
                }
                catch { }
            }
								
		}
		private void CreateLabelFont(Graphics gr, SizeF sizeBar)
		{
			float sizeA = sizeBar.Width;
			float sizeB = 0.0F;

            float number = gr.MeasureString(label.Text, Label.Font).Width;
            if (number > sizeB)
            {
                sizeB = number;
            }

            float ratio = (sizeBar.Width / sizeB);
            number = Label.Font.Size * ratio;

            if (sizeA <= 0 && number <= 0)
            {
                return;
            }
            else if (sizeA <= 0)
            {
                Label.FontSetSize(number);
            }
            else if (number <= 0)
            {
                Label.FontSetSize(sizeA);
            }
            else
            {
                Label.FontSetSize(sizeA > number ? number : sizeA);
            }
		}
		private void CalculateBound(Size sizeClient)
		{
			// The border width is read once up front and used for the background inset below.
			int borderSize = border.Width;
			// Starts from the full bitmap; each enabled layer then narrows bounds inward. The
			// following steps use a worked example of a 183x77 bitmap, an outer shadow of width 3
			// and a visible 1-pixel border.
			this.bounds = new Rectangle(0, 0, sizeClient.Width, sizeClient.Height);

			// 외각 그림자 영역 계산.
			if (shadow.Mode == CShadowProperty.Modes.Outer || shadow.Mode == CShadowProperty.Modes.Both)
			{
				// The outer shadow gets the whole bitmap, then bounds gives up WidthOuter on each
				// side. X moves by WidthOuter - 1, except in LEFT mode, while Y does not move. In
				// the example, X becomes 2, Y stays 0 and the size becomes 177x71.
				shadow.SetRect(this.bounds, 1);

                if (shadow.CornerRoundMode != CornerRoundMode.LEFT) {
                    bounds.X += ( shadow.WidthOuter ) - 1;
                }
                bounds.Width -= (2 * shadow.WidthOuter);
                bounds.Height -= (2 * shadow.WidthOuter);
			}
			// The background rectangle is inset by half the border width, rounded down by integer
			// division. A 1-pixel border therefore gives an inset of 0 and a size 1 smaller:
			// (2,0,176,70) in the example.
			rectBK = new Rectangle(bounds.X + (borderSize / 2), bounds.Y + (borderSize / 2), bounds.Width - borderSize, bounds.Height - borderSize);

			// 보더 영역계산.
            if (border != null && Border.Visible)
			{
				// The border draws on the rectangle left after the outer shadow, then bounds
				// shrinks by the full border width on every side, giving (3,1,175,69) in the
				// example.
				border.SetRect(this.bounds);

                bounds.X += Border.Width;
                bounds.Y += Border.Width;
                bounds.Width -= (2 * Border.Width);
                bounds.Height -= (2 * Border.Width);

            }

			// 내부 그림자 영역계산.
			if (shadow.Mode == CShadowProperty.Modes.Inner || shadow.Mode == CShadowProperty.Modes.Both)
			{
				// The inner shadow gets the rectangle left after both the outer shadow and the
				// border have been removed.
				shadow.SetRect(this.bounds, 0);
			}
		}

        public static GraphicsPath CreateRoundRectangle(RectangleF rectangle, int radius, CornerRoundMode md)
        {
            // Builds a closed path that runs clockwise from the top-left corner, using arcs at
            // 180, 270, 0 and 90 degrees joined by straight edges.
            GraphicsPath path = new GraphicsPath();

            int l = (int)rectangle.Left;
            int t = (int)rectangle.Top;
            int w = (int)rectangle.Width;
            int h = (int)rectangle.Height;

            // Each arc's bounding square is the diameter, twice the radius; a radius of 12 gives
            // 24x24 corner squares.
            int rTopLeft = (radius << 1);
            int rTopRight = (radius << 1);
            int rBottomLeft = (radius << 1);
            int rBottomRight = (radius << 1);

            // The listed modes shrink the named corners to a 1-pixel arc, which makes them
            // practically square. NONE and any mode not listed keep all four corners rounded.
            switch (md)
            {
                case CornerRoundMode.TopLeft:
                    rTopLeft = 1;
                    break;
                case CornerRoundMode.TopRight:
                    rTopRight = 1;
                    break;
                case CornerRoundMode.BottomLeft:
                    rBottomLeft = 1;
                    break;
                case CornerRoundMode.BottomRight:
                    rBottomRight = 1;
                    break;
                case CornerRoundMode.TOP:
                    rTopLeft = rTopRight = 1;
                    break;
                case CornerRoundMode.LEFT:
                    rTopLeft = rBottomLeft = 1;
                    break;
                case CornerRoundMode.RIGHT:
                    rTopRight = rBottomRight = 1;
                    break;
                case CornerRoundMode.BOTTOM:
                    rBottomLeft = rBottomRight = 1;
                    break;
            }
            // LEFT skips the top-left arc; the left edge is then drawn at full height further
            // down.
            if (md != CornerRoundMode.LEFT)
            {
                path.AddArc(l, t, rTopLeft, rTopLeft, 180, 90);
            }
            path.AddLine(l + radius, t, l + w - radius, t);

            path.AddArc(l + w - rTopRight, t, rTopRight, rTopRight, 270, 90);
            path.AddLine(l + w, t + radius, l + w, t + h - radius);
            // BOTTOM skips the bottom-right arc and then draws the bottom edge across the full
            // width.
            if (md != CornerRoundMode.BOTTOM)
            {
                path.AddArc(l + w - rBottomRight, t + h - rBottomRight, rBottomRight, rBottomRight, 0, 90);

            }

            if (md != CornerRoundMode.BOTTOM)
            {
                path.AddLine((int)(l + w - radius), t + h, l + radius, t + h);
            }
            else
            {
                path.AddLine(l + w, t + h, l, t + h);
            }

            // Both BOTTOM and LEFT skip the bottom-left arc, leaving that corner as a
            // straight-line join.
            if (md != CornerRoundMode.BOTTOM && md != CornerRoundMode.LEFT)
            {
                path.AddArc(l, t + h - rBottomLeft, rBottomLeft, rBottomLeft, 90, 90);
            }
            // LEFT draws the left edge across the full height, from the bottom corner to the top
            // corner.
            if (md != CornerRoundMode.LEFT)
            {
                path.AddLine(l, t + h - radius, l, t + radius);
            }
            else
            {
                path.AddLine(l, t + h, l, t);
            }

            // CloseFigure joins the last point back to the start of the first arc.
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath CreateRoundRectangle2(RectangleF rectangle, int radius)
        {
            // The radius is kept at 1 or more so the arcs have a positive size; all four corners
            // are rounded with a diameter of twice the radius.
            if (radius < 1)
            {
                radius = 1;
            }

            GraphicsPath path = new GraphicsPath();

            int l = (int)rectangle.Left;
            int t = (int)rectangle.Top;
            int w = (int)rectangle.Width;
            int h = (int)rectangle.Height;

            // Example: rectangle (0,0,100,40) with radius 5 gives r = 10, a top-left arc in
            // (0,0,10,10), a top edge from 5 to 95 and a top-right arc in (90,0,10,10).
            int r = radius << 1;

            // top left arc  
            path.AddArc(l, t, r, r, 180, 90);
            path.AddLine(l + radius, t, l + w - radius, t);

            // top right arc  
            path.AddArc(l + w - r, t, r, r, 270, 90);
            path.AddLine(l + w, t + radius, l + w, t + h - radius);

            // bottom right arc  
            path.AddArc(l + w - r, t + h - r, r, r, 0, 90);
            path.AddLine(l + w - radius, t + h, l + radius, t + h);

            // bottom left arc 
            path.AddArc(l, t + h - r, r, r, 90, 90);
            path.AddLine(l, t + h - radius, l, t + radius);
            path.CloseFigure();

            return path;
        }

        public static GraphicsPath CreateBottomRadialPath(RectangleF rectangle)
        {
            GraphicsPath path = new GraphicsPath();
            RectangleF rect = rectangle;
            // Returns a single ellipse larger than the rectangle: shifted left by 35% of the width
            // and up by 15% of the height, then stretched to 1.7 times the width and 2.3 times the
            // height. For (0,0,100,40) the ellipse is (-35,-6,170,92), centred horizontally on the
            // rectangle and reaching 46 pixels below its bottom edge.
            rect.X -= rect.Width * (0.35f);
            rect.Y -= rect.Height * (0.15f);
            rect.Width *= (1.7f);
            rect.Height *= (2.3F);

            path.AddEllipse(rect);
            path.CloseFigure();
            return path;
        }

        public static GraphicsPath CreateTopRoundRectangle(System.Drawing.RectangleF rectangle, int radius, CornerRoundMode md)
        {
            // At most the two top corners are rounded and the bottom corners are always square;
            // the radius is kept at 1 or more as in CreateRoundRectangle2.
            if (radius < 1)
            {
                radius = 1;
            }

            GraphicsPath path = new GraphicsPath();

            int l = (int)rectangle.Left;
            int t = (int)rectangle.Top;
            int w = (int)rectangle.Width;
            int h = (int)rectangle.Height;

            int rTopLeft = (radius << 1);
            int rTopRight = (radius << 1);

            // Because this path has no bottom arcs, LEFT and RIGHT each square only their top
            // corner, and modes that name only bottom corners change nothing.
            switch (md)
            {
                case CornerRoundMode.TopLeft:
                    rTopLeft = 1;
                    break;
                case CornerRoundMode.TopRight:
                    rTopRight = 1;
                    break;
                case CornerRoundMode.TOP:
                    rTopLeft = rTopRight = 1;
                    break;
                case CornerRoundMode.LEFT:
                    rTopLeft = 1;
                    break;
                case CornerRoundMode.RIGHT:
                    rTopRight = 1;
                    break;
            }

            path.AddArc(l, t, rTopLeft, rTopLeft, 180, 90);
            path.AddLine(l + radius, t, l + w - radius, t);
            path.AddArc(l + w - rTopRight, t, rTopRight, rTopRight, 270, 90);
            // The right edge runs to the very bottom, then the bottom and left edges are straight
            // lines; the left edge ends at t + radius, where the top-left arc starts.
            path.AddLine(l + w, t + radius, l + w, t + h);
            path.AddLine(l + w, t + h, l, t + h);
            path.AddLine(l, t + h, l, t + radius);

            path.CloseFigure();

            return path;
        }


        #region IContainer 멤버

        public void Add(System.ComponentModel.IComponent component, string name)
        {
        }

        public void Add(System.ComponentModel.IComponent component)
        {
        }

        public System.ComponentModel.ComponentCollection Components
        {
            get { return new System.ComponentModel.ComponentCollection(new System.ComponentModel.IComponent[0]); }
        }

        public void Remove(System.ComponentModel.IComponent component)
        {
        }

        #endregion

        #region IDisposable 멤버

        protected override void Dispose(bool disposing)
        {
            // The usual dispose pattern: the components container is disposed only on an explicit
            // Dispose, not during finalization, and then the base control cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Designer-style setup run from the constructor after the default settings: no automatic
        /// scaling, a 183x77 default size and SizeChanged wired to Redraw. Layout is suspended
        /// during these assignments and resumed without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserGroupBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.DoubleBuffered = true;
            this.Name = "UserGroupBox";
            this.Size = new System.Drawing.Size(183, 77);
            this.SizeChanged += new System.EventHandler(this.UserGroupBox_SizeChanged);
            this.ResumeLayout(false);

        }
    }
}
