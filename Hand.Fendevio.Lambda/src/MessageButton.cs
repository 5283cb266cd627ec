/*
 * Holds the text, ID, tooltip and enabled flag for one button on a message card, as a Component
 * hidden from the designer. Each property reads and writes only its own backing field, with no
 * validation and no change notification.
 */
namespace Hand.Fendevio.Lambda {
    /// <summary>
    /// メッセージ カードに表示するボタンの情報を格納します。
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class MessageButton : System.ComponentModel.Component {
        #region インスタンス変数
        private System.ComponentModel.IContainer components;
        private string _Text;
        private string _ID;
        private string _Tooltip;
        public bool _Enable;
        #endregion


        #region 生成系 / 破棄
        /// <summary>
        /// このインスタンスが使用している全てのコンポーネントをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。破棄しない場合は false</param>
        protected override void Dispose(bool disposing) {
            // The null check lets Dispose run even when the container was never created. Owned
            // components are released only on the explicit disposing path, not when called from a
            // finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            // Called after the container is released so the Component base class still performs
            // its own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();

        }
        #endregion


        #region プロパティ
        /// <summary>
        /// ボタンに表示するテキストを取得または設定します。
        /// ＆記号はアンダーラインとして表示します。
        /// </summary>
        public string Text {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// ボタンの ID を取得または設定します。押下したときに、エラーメッセージなどを
        /// 表示したりするときに、このＩＤから識別することができます。
        /// </summary>
        public string ID {
            get { return _ID; }
            set { _ID = value; }
        }

        /// <summary>
        ///  メッセージ表示時に、マウスカーソルを合わせると
        /// ツールチップでこの値を表示することが出来ます。
        /// </summary>
        public string Tooltip {
            get { return _Tooltip; }
            set { _Tooltip = value; }
        }



        /// <summary>
        /// ボタンが有効かどうかを取得または設定します。
        /// </summary>
        public bool Enable {
            // No constructor sets this flag, so a new button reports false until Enable is
            // assigned. Text, ID and Tooltip likewise start as null.
            get { return _Enable; }
            set { _Enable = value; }
        }
        #endregion
    }
}
