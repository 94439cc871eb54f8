/*
 * Wraps a single docked DotNetBar button and forwards text, tag, tooltip and click handlers to it.
 * SetLocation moves the whole control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;



namespace zenrara.Controls
{
    /// <summary>
    ///自定义按钮
    /// </summary>
    public partial class Pbutton : UserControl
    {
        public Pbutton()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Handlers accumulate, so calling this twice runs both on each click.
        /// </summary>
        public void SetClick(EventHandler eventHandler) {


            this.buttonX1.Click += eventHandler;
        }



        /// <summary>
        /// 设置按钮的文本
        /// </summary>
        /// <param name="text"></param>
        public void SetText(string text)
        {


            this.buttonX1.Text = text;
        }



        /// <summary>
        /// The tag is stored on the inner button, which is also the sender seen by click handlers.
        /// </summary>
        public void SetTag(string tag)
        {


            this.buttonX1.Tag = tag;
        }



        public void SetTooltip(string text)
        {

            this.buttonX1.Tooltip = text;
        }




        public void SetLocation(int x, int y)
        {



            this.Location = new Point(x, y);
        }







    }
}
