using System;
using System.Windows.Forms;
using System.Drawing;

namespace SlideMax
{
    /// <summary>
    /// フルスクリーン表示でスライドショー表示機能クラス
    /// </summary>
    class FullScreenSlide
    {
        // スライド時に非表示にするコントロール配列
        private Control[] defaultShowedCtrls;

        // スライド表示用のピクチャーボックス
        private PictureBox pictureBoxSlide;

        // 処理対象のフォームオブジェクト
        private Form baseWnd;

        // タイマーオブジェクト
        private System.Threading.Timer timer;

        // フルスクリーン表示フラグ
        private Boolean isFullScreenMode;

        // スライド前のフォーム状態の変数
        private FormWindowState prevFormState;

        // スライド前のフォームスタイルの変数
        private FormBorderStyle prevFormStyle;

        // スライド前のフォームサイズの変数
        private Size prevFormSize;

        /// <summary>
        /// 外部から処理対象のウィンドウとスライド画像を描画するコントロールをセット
        /// </summary>
        /// <param name="parentWnd">処理対象ウィンドウ</param>
        /// <param name="pictureBoxSlide">スライド画像を描画する
        ///                              ピクチャーボックス</param>
        public FullScreenSlide(Form parentWnd, PictureBox pictureBoxSlide)
        {
            // Only the references are stored here. A null picture box is caught later, when
            // enterSlideShow returns false.
            this.pictureBoxSlide = pictureBoxSlide;
            this.baseWnd = parentWnd;
        }

        /// <summary>
        /// フルスクリーンスライド利用時に非表示としたいコントロールを
        /// デフォルト表示コントロールとしてセットする
        /// </summary>
        /// <param name="formCtrlList">コントロールの配列</param>
        public void registerDefaultFromList(Control[] formCtrlList)
        {
            this.defaultShowedCtrls = formCtrlList;
        }

        /// <summary>
        /// フルスクリーンによるスライドショー表示開始
        /// スライドショーの終了については明示的に機能を呼び出す必要がある
        /// </summary>
        /// <param name="timerSecond">
        ///   フルスクリーンスライドショーを何秒間隔で実装するかの秒数</param>
        /// <param name="changerMethod">
        ///   スライドを切り替える際に呼ぶメソッド。オブジェクトを引数に取る</param>
        /// <param name="methodParam">
        ///   changerMethodのパラメータに渡されるオブジェクト</param>
        /// <returns>処理成功ならtrue、なんからのエラーにより失敗ならfalse</returns>
        public Boolean enterSlideShow(int timerSecond,
            SlideChangerMethod changerMethod, object methodParam)
        {
            // デフォルトでフォーム上にあるコントロールを不可視化
            if (null != this.defaultShowedCtrls && null != this.pictureBoxSlide)
            {
                foreach (Control cntrl in defaultShowedCtrls)
                {
                    cntrl.Visible = false;
                }
            }
            else
            {
                // Nothing has been changed yet at this point, so registerDefaultFromList must run
                // and a picture box must be given before any slideshow can start.
                return false;
            }

            // スライド描画のコントロールのみ可視状態へ
            if (null != this.pictureBoxSlide)
            {
                this.pictureBoxSlide.Visible = true;
                this.pictureBoxSlide.Invalidate();
            }
            else
            {
                return false;
            }

            // フルスクリーンモードにする
            toggleFullScreenMode();

            // スライドショーの駆動開始
            System.Threading.TimerCallback timerDelegate =
                new System.Threading.TimerCallback(changerMethod);
            // Both the first delay and the period are in milliseconds, so 5 seconds means the
            // first call after 5000 ms and then every 5000 ms. The callback runs on a thread-pool
            // thread, not on the form's UI thread.
            timer = new System.Threading.Timer(timerDelegate,
                                   methodParam, timerSecond * 1000, timerSecond * 1000);
            // The timer keeps firing until leaveSlideShow stops it.
            return true;
        }

        /// <summary>
        /// スライドショー機能を終了する
        /// </summary>
        public void leaveSlideShow()
        {
            // With no show running there is nothing to leave.
            if (!this.isFullScreenMode)
            {
                return;
            }

            // スライドショーの駆動終了
            timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            // Each show makes its own timer, so this one is released here.
            timer.Dispose();

            // デフォルトでフォーム上にあり不可視状態となった
            // コントロールすべてを可視化
            if (null != this.defaultShowedCtrls)
            {
                foreach (Control cntrl in defaultShowedCtrls)
                {
                    cntrl.Visible = true;
                }
            }

            // スライド描画専用のコントロールを不可視化
            if (null != this.pictureBoxSlide)
            {
                this.pictureBoxSlide.Visible = false;
            }

            // ウィンドウのスタイルをもどす
            toggleFullScreenMode();
        }

        /// <summary>
        /// ウィンドウスタイルの切り替え
        /// </summary>
        private void toggleFullScreenMode()
        {
            if (null != this.baseWnd)
            {
                // Each call flips this flag once. leaveSlideShow returns when no show is running,
                // so a flip back always follows an enter and restores the state that it saved.
                if (this.isFullScreenMode)
                {
                    // 現在フルスクリーンモードならウィンドウモードに設定
                    baseWnd.Size = prevFormSize;
                    // The form is maximized while in full screen. Passing through Normal makes the
                    // later assignment of Maximized a real change, applied with the restored
                    // border.
                    if (FormWindowState.Maximized == prevFormState)
                    {
                        baseWnd.WindowState = FormWindowState.Normal;
                    }
                    baseWnd.FormBorderStyle = prevFormStyle;
                    baseWnd.WindowState = prevFormState;
                    this.isFullScreenMode = false;
                }
                else
                {
                    // 現在ウィンドウモードならフルスクリーンモードに設定
                    prevFormState = baseWnd.WindowState;
                    prevFormStyle = baseWnd.FormBorderStyle;
                    // The form is un-maximized before Size is read, so prevFormSize holds the
                    // normal window size and not the screen size.
                    if (FormWindowState.Maximized == baseWnd.WindowState)
                    {
                        baseWnd.WindowState = FormWindowState.Normal;
                    }
                    prevFormSize = baseWnd.Size;
                    // The border is removed before maximizing, so the maximized window covers the
                    // whole screen with no title bar.
                    baseWnd.FormBorderStyle = FormBorderStyle.None;
                    baseWnd.WindowState = FormWindowState.Maximized;
                    this.isFullScreenMode = true;
                }
            }
        }

        /// <summary>
        /// スライドを切り替える際に呼ぶメソッドの整合性を担保するための
        /// デリゲータ
        /// </summary>
        /// <param name="o">外部から呼び出される際に渡されるオブジェクト</param>
        public delegate void SlideChangerMethod(object o);
    }
}
