/* --- プログラム の概要 ----
	・変換ダイアログ
	  引数なしで起動されたとき、コマンドラインと同じ変換を画面から行う
*/
using System;
using System.IO;
using System.Windows.Forms;

using MainActCls;

namespace InitDlg
{
    public partial class Form1 : Form
    {
        private const string ImageFilter = "画像ファイル|*.bmp;*.png;*.jpg;*.tiff";

        public Form1()
        {
            InitializeComponent();
            // The handler passes SelectedIndex + 1 as the mode, so index 0 becomes mode 1. Without
            // this default a DropDownList starts at -1, which would pass mode 0.
            ModeCombo.SelectedIndex = 0;    //Lanczos3
        }

        //変換元画像パス 参照
        private void InputRefButton_Click(object sender, EventArgs e)
        {
            using(OpenFileDialog dlg = new OpenFileDialog()){
                dlg.Filter = ImageFilter;
                if(dlg.ShowDialog(this) == DialogResult.OK){
                    InputPathBox.Text = dlg.FileName;
                }
            }
        }

        //変換先画像パス 参照
        private void OutputRefButton_Click(object sender, EventArgs e)
        {
            using(SaveFileDialog dlg = new SaveFileDialog()){
                dlg.Filter = ImageFilter;
                if(dlg.ShowDialog(this) == DialogResult.OK){
                    OutputPathBox.Text = dlg.FileName;
                }
            }
        }

        //変換
        private void ChgButton_Click(object sender, EventArgs e)
        {
            int mode;
            int retcode;
            // One percentage is passed as both the horizontal and vertical scale, and it is read
            // even when size mode is chosen.
            double scale = (double)ScaleNum.Value;

            //入力ファイルが存在しないとき
            if(!File.Exists(InputPathBox.Text)){
                ResultLabel.Text = "変換元画像が見つかりません";
                return;
            }
            //出力ファイルが指定されていないとき
            if(OutputPathBox.Text == ""){
                ResultLabel.Text = "変換先画像パスを指定してください";
                return;
            }
            //1=倍率変換 2=縦横サイズ指定
            if(ScaleRadio.Checked){
                mode = 1;
            }else{
                mode = 2;
            }
            // Any exception from building Program or from ChgSize becomes -1, so it shows as a
            // failure message instead of escaping the click handler.
            try{
                Program pgmain = new Program();
                // SizeXNum (width) is passed before SizeYNum (height). The combo items are listed
                // in the same order as the modes 1 to 6 used by /MODE, and LightCheck becomes 1 or
                // 0.
                retcode = pgmain.ChgSize(InputPathBox.Text, OutputPathBox.Text, scale, scale,
                                         (int)SizeXNum.Value, (int)SizeYNum.Value, mode,
                                         ModeCombo.SelectedIndex + 1, LightCheck.Checked ? 1 : 0);
            }catch{
                retcode = -1;
            }
            // Only a return code of 0 counts as success; every other code, including the -1 from a
            // caught exception, shows the failure text.
            if(retcode == 0){
                ResultLabel.Text = "変換しました";
            }else{
                ResultLabel.Text = "変換に失敗しました";
            }
        }
    }
}
