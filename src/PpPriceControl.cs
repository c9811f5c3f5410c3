/*
 * Shows a price as four digit images in a row of picture boxes, with a small square panel marking
 * the decimal point and a text label to the right. Both constructors fill PriceDigitPictures so
 * that index 0 is the leftmost box. UpdateValue writes through that array, while UpdatePrice
 * writes the named boxes directly in the same left-to-right order. The dot's horizontal position
 * is always a multiple of one digit box width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EmuPSS {
    public partial class PpPriceControl :UserControl {
        /// <summary>
        /// Starts every digit on the image used for spaces, with narrower 12-pixel boxes, and parks
        /// the dot at Left -4, outside the control, so no dot shows.
        /// </summary>
        public PpPriceControl() {
            InitializeComponent();

            PriceDigitPictureBox0.Width = 12;
            PriceDigitPictureBox1.Width = 12;
            PriceDigitPictureBox2.Width = 12;
            PriceDigitPictureBox3.Width = 12;
            PriceDigitPictureBox0.Image = Properties.Resources.__;
            PriceDigitPictureBox1.Image = Properties.Resources.__;
            PriceDigitPictureBox2.Image = Properties.Resources.__;
            PriceDigitPictureBox3.Image = Properties.Resources.__;
            priceDotPanel.Left = -4;
            priceDotPanel.Top = 19;

            PriceDigitPictures[ 0 ] = PriceDigitPictureBox3;
            PriceDigitPictures[ 1 ] = PriceDigitPictureBox2;
            PriceDigitPictures[ 2 ] = PriceDigitPictureBox1;
            PriceDigitPictures[ 3 ] = PriceDigitPictureBox0;
        }

        /// <summary>
        /// dot counts the digits after the point. With the designer's 19-pixel boxes, dot 2 gives
        /// Left (4-2)*19 = 38, the left edge of the third digit. Top places the 3-pixel dot on the
        /// bottom edge of the boxes.
        /// </summary>
        public PpPriceControl( byte dot , byte pgid , byte grid , string name ) {
            InitializeComponent();

            PriceDigitPictureBox0.Image = Properties.Resources._0;
            PriceDigitPictureBox1.Image = Properties.Resources._0;
            PriceDigitPictureBox2.Image = Properties.Resources._0;
            PriceDigitPictureBox3.Image = Properties.Resources._0;
            pgId = pgid;
            grId = grid;

            priceDotPanel.Left = ( ( 4 - dot ) * PriceDigitPictureBox0.Width );
            priceDotPanel.Top = ( ( PriceDigitPictureBox0.Height ) - 3 );

            labelLabel.Text = name;

            PriceDigitPictures[ 0 ] = PriceDigitPictureBox3;
            PriceDigitPictures[ 1 ] = PriceDigitPictureBox2;
            PriceDigitPictures[ 2 ] = PriceDigitPictureBox1;
            PriceDigitPictures[ 3 ] = PriceDigitPictureBox0;
        }

        public byte PgId {
            get { return pgId; }
        }

        public byte GrId {
            get { return grId; }
        }

        /// <summary>
        /// Uses the current box width, so the result depends on which constructor set the widths.
        /// </summary>
        public void setDot( byte dot ) {
            priceDotPanel.Left = ( ( 4 - dot ) * PriceDigitPictureBox0.Width );
        }

        /// <summary>
        /// Any character other than '0' to '9' maps to null, which leaves the picture box empty.
        /// </summary>
        private Bitmap PriceDigitCharacterToBitmap( char character ) {
            switch ( character ) {
                case '9':
                    return Properties.Resources._9;
                case '8':
                    return Properties.Resources._8;
                case '7':
                    return Properties.Resources._7;
                case '6':
                    return Properties.Resources._6;
                case '5':
                    return Properties.Resources._5;
                case '4':
                    return Properties.Resources._4;
                case '3':
                    return Properties.Resources._3;
                case '2':
                    return Properties.Resources._2;
                case '1':
                    return Properties.Resources._1;
                case '0':
                    return Properties.Resources._0;
                default:
                    return null;
            }
        }

        public void UpdateValue( string value ) {
            // four digits, and the decimal separator when there is one
            int width = ( value.IndexOfAny( new[] { '.' , ',' } ) < 0 ) ? 4 : 5;
            // Longer input keeps its leading characters, while shorter input is right-aligned with
            // spaces, e.g. "1.5" becomes "  1.5".
            if ( value.Length > width ) {
                value = value.Substring( 0 , width );
            } else {
                value = value.PadLeft( width , ' ' );
            }

            byte pictIndex = 0;
            // For "  1.5", the two spaces blank pictures 0 and 1, and '1' fills picture 2. The '.'
            // at i = 3 moves the dot to 3 widths, the left edge of picture 3, and '5' then fills
            // picture 3.
            for ( byte i = 0 ; (i < value.Length) && (pictIndex < 5) ; i++ ) {
                if ( value[ i ] == ' ' ) {
                    PriceDigitPictures[ ( pictIndex++ ) ].Image = Properties.Resources.__;
                    continue;
                } else if ( char.IsDigit( value[ i ] ) ) {
                    PriceDigitPictures[ ( pictIndex++ ) ].Image = PriceDigitCharacterToBitmap( value[ i ] );
                    continue;
                } else {
                    priceDotPanel.Left = ( i ) * PriceDigitPictureBox0.Width;
                }
            }
        }

        /// <summary>
        /// The formatted text must have at least four characters, or the indexing throws. The dot
        /// is left where it was.
        /// </summary>
        public void UpdatePrice( Int16 price ) {
            string t = price.ToString( Properties.Resources.PriceFormat );
            PriceDigitPictureBox3.Image = PriceDigitCharacterToBitmap( t[ 0 ] );
            PriceDigitPictureBox2.Image = PriceDigitCharacterToBitmap( t[ 1 ] );
            PriceDigitPictureBox1.Image = PriceDigitCharacterToBitmap( t[ 2 ] );
            PriceDigitPictureBox0.Image = PriceDigitCharacterToBitmap( t[ 3 ] );
        }
    }
}
