/*
 * Lets the user drag controls around canvas c by moving a translucent copy of the control rather
 * than the control itself. A left press on a control shows the shadow rectangle, painted with that
 * control's image, at the control's position. Each move shifts the shadow by the mouse delta.
 * Releasing the button hides the shadow and gives its position to the control. The three handlers
 * share dragging, mousePoint and mouseCtrl, so a press must come before the moves and the release.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.Windows.Threading;




namespace Demo1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        private bool dragging = false;

        private System.Windows.Point mousePoint;

        private Rectangle shadow = new Rectangle();

        private Control mouseCtrl = null;
        public MainWindow()
        {
            InitializeComponent();
            dragging = false; //是否拖动

            shadow.Opacity = 0.5; //投影透明度

            // The single shadow is added to the canvas once and reused for every drag.
            c.Children.Add(shadow);

            shadow.Visibility= System.Windows.Visibility.Hidden;
        }

        private void c_MouseDown(object sender, MouseButtonEventArgs e)//鼠标按下处理事件
        {
            if (e.LeftButton == MouseButtonState.Pressed) //是否按下鼠标左键
            {
                // Presses on elements that are not Controls, such as the canvas itself or the
                // shadow rectangle, start no drag.
                Control clicked = e.Source as Control;
                if (clicked == null)
                {
                    return;
                }

                this.dragging = true; //设置鼠标捕获状态

                mousePoint = e.GetPosition(c); //记录拖动过程鼠标的绝对位置，在MOUSEMOVE中会用到

                mouseCtrl = clicked;//记录当前单击的控件

                VisualBrush shadowBrush = new VisualBrush(mouseCtrl); //绘制投影

                shadow.Width = mouseCtrl.ActualWidth; //设置投影宽

                shadow.Height = mouseCtrl.ActualHeight; //设置投影的高

                shadow.Fill = shadowBrush;    //设置投影笔刷

                shadow.SetValue(Canvas.LeftProperty, mouseCtrl.GetValue(Canvas.LeftProperty)); //设置投影的位置

                shadow.SetValue(Canvas.TopProperty, mouseCtrl.GetValue(Canvas.TopProperty)); //设置投影的位置

                shadow.Visibility = System.Windows.Visibility.Visible;
                // Capturing the mouse keeps MouseMove and MouseUp coming to the canvas even when
                // the pointer leaves it.
                c.CaptureMouse();
            }
        }

        private void c_MouseMove(object sender, MouseEventArgs e)//鼠标移动到处理事件
        {
            if (dragging)
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {

                    System.Windows.Point mouseNow = e.GetPosition(c); //获取鼠标的绝对位置
 
                    // New left is old left plus the mouse delta: left 100 with the mouse going
                    // from 120 to 130 gives 110.
                    shadow.SetValue(Canvas.LeftProperty, mouseNow.X - (mousePoint.X - Convert.ToDouble(shadow.GetValue(Canvas.LeftProperty)))); //重置投影的X坐标
                    shadow.SetValue(Canvas.TopProperty, mouseNow.Y - (mousePoint.Y - Convert.ToDouble(shadow.GetValue(Canvas.TopProperty)))); //重置投影的Y坐标

                    mousePoint = mouseNow; //记录本次鼠标的绝对位置，以便下次拖动使用
                }
            }
        }

        private void c_MouseUp(object sender, MouseButtonEventArgs e)
        {

            this.dragging = false;
            Mouse.Capture(null);
            shadow.Visibility = System.Windows.Visibility.Hidden;

            // mouseCtrl is null only until the first press on a control; after that, a release
            // re-applies the shadow's last position to the last dragged control.
            if (mouseCtrl == null)
            {
                return;
            }

            mouseCtrl.SetValue(Canvas.LeftProperty, shadow.GetValue(Canvas.LeftProperty)); //重置控件的位置为投影的位置

            mouseCtrl.SetValue(Canvas.TopProperty, shadow.GetValue(Canvas.TopProperty));
        }
    }

}
