using Lambda = Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Shotoku22
{
    /// <summary>
    /// オプション設定画面
    /// </summary>
    public class FormOptionSetting : Lambda.FormOptionSettingBase
    {
        #region インスタンス変数（Win Form デザイナで使用する変数はここに記述してください）

        System.ComponentModel.IContainer components;

        #endregion


        #region Dispose
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Win Form デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinToolTip.UltraToolTipInfo ultraToolTipInfo1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo("設定したい項目を選択してください", Infragistics.Win.ToolTipImage.Default, null, Infragistics.Win.DefaultableBoolean.Default);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
            this.SuspendLayout();

            // 
            // ultraToolTipManagerBase
            // 
            ultraToolTipInfo1.ToolTipText = "設定したい項目を選択してください";
            this.ultraToolTipManagerBase.SetUltraToolTip(this.ultraTree1, ultraToolTipInfo1);

            // 
            // FormOptionSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(984, 663);
            this.MinimumSize = new System.Drawing.Size(740, 490);
            this.Name = "FormOptionSetting";
            ((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Win Form デザイナで生成されたコード

        #region 新書式対応

        public FormOptionSetting()
            : base()
        {
            //Win Formデザイナのサポートに必要です。（InitializeComponentの呼び出しの前に記述します）
            this.IsUseOldMahoujin = false;
            
            this.InitializeComponent();
        }

        #endregion //新書式対応
    }
}
