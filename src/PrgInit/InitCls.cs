/* --- プログラム の概要 ----
	・プログラム起動　メイン クラス
*/
using System;
using System.Windows.Forms;
using System.IO;

using InitDlg;
using MainActCls;

namespace PrgInit
{
    static class InitCls
    {
        /// <summary>
        /// Windows Forms needs the single-threaded apartment for the dialog that opens when there
        /// are no arguments.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            int i;
            String InputFilePath="";
            String OutputFilePath="";
            Double scale = 100;
            int sizex=0;
            int sizey=0;
            int SetFlg = 0;
            int fmt = 0;
            int light = 0;
            StreamWriter stdout=null;

            try{
                // uint.MaxValue is ATTACH_PARENT_PROCESS, so the process joins the console of the
                // shell that started it. A failure or an exception just leaves stdout null.
                if(Win32.AttachConsole(uint.MaxValue)){
                    stdout = new StreamWriter(Console.OpenStandardOutput());
                    stdout.AutoFlush = true;
                }
            }catch{
            }

            // Two or more arguments run a conversion, exactly one prints the help text, and none
            // opens the dialog.
            if( args.Length > 1){
                //入力引数判定
                try {
                    // Switches are matched case-sensitively, and unknown ones are skipped. A
                    // switch missing its value throws IndexOutOfRangeException, which the catch
                    // below handles.
                    for(i=0;i<args.Length;i++){ 
                        if(args[i] == "/PATH"){
                            InputFilePath = args[i+1];     //入力ファイルパス
                            i++;
                        }else if(args[i] == "/TO"){
                            OutputFilePath = args[i+1];     //出力ファイルパス
                            i++;
                        }else if(args[i] == "/SCALE"){
                            scale = Convert.ToDouble(args[i+1]);     //倍率
                            SetFlg = SetFlg | 1;
                            i++;
                        }else if(args[i] == "/SIZE"){
                            // /SIZE needs two values; if only one follows, parsing stops without
                            // setting bit 2.
                            if(i == args.Length-2){
                                break;
                            }
                            // Height comes first, then width: /SIZE 255 300 gives sizey 255 and
                            // sizex 300.
                            sizey = Convert.ToInt32(args[i+1]);        //Y方向サイズ
                            sizex = Convert.ToInt32(args[i+2]);        //X方向サイズ
                            i+=2;
                            SetFlg = SetFlg | 2;
                        }else if(args[i] == "/MODE"){
                            fmt = Convert.ToInt32(args[i+1]);         //変換方式
                            i++;
                        }else if(args[i] == "/LIGHT"){               //明るさ調整
                            // A flag with no value, so i is not advanced.
                            light = 1;
                        }
                    }
                    //倍率とサイズのどちらか一方だけが指定されていないとき
                    if(SetFlg != 1 && SetFlg != 2){
                        return;  //パラメータが不正なら終了
                    }
                    //入力ファイルが存在しないとき
                    if(!File.Exists(InputFilePath)){
                        return;   //終了
                    }
                    //出力ファイルが指定されていないとき
                    if(OutputFilePath == ""){
                        // Builds "N_name" beside the input, for example dir/1_test.bmp, then
                        // dir/2_test.bmp, with the platform's separator, and takes the first name
                        // that does not exist yet.
                        for(i=1;i<10000;i++){
                            OutputFilePath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(InputFilePath)) ;
                            OutputFilePath +=System.IO.Path.DirectorySeparatorChar;
                            OutputFilePath +=Convert.ToString(i);
                            OutputFilePath +="_";
                            OutputFilePath +=System.IO.Path.GetFileName(InputFilePath);
                            //ファイルが存在しない時
                            if(File.Exists(OutputFilePath) == false){
                                break;
                            }
                        }
                        //10000までファイルが存在していた場合
                        if(i == 10000){
                            return;  //終了
                        }
                    }
                }catch {
                    System.Console.Write("入力引数が不正です");
                    return;
                }
                Program pgmain = new Program();
                // The same percentage serves both axes. With /SIZE, scale stays at 100 and mode 2
                // ignores it.
                pgmain.ChgSize(InputFilePath, OutputFilePath, scale,scale, sizex, sizey, SetFlg,fmt,light );
            }else if( args.Length == 1){
                System.Console.Write("\n");
                System.Console.Write("/PATH  変換元画像パスを指定してください\n");
                System.Console.Write("/TO    変換先画像パスを指定してください（省略可能)\n");
                System.Console.Write("/SCALE 変換倍率（％）を指定してください\n");
                System.Console.Write("/SIZE  変換先画像の縦×横のサイズを指定してください\n");
                System.Console.Write(" ※ /SCALE または　/SIZE で指定してください\n");
                System.Console.Write("/MODE  変換方式を指定してください（省略時＝１)\n");
                System.Console.Write("       =1:Lanczos3,=2:バイキュービック,=3:バイリニア\n");
                System.Console.Write("       =4:面積平均,=5:Lanczos2,=6:面積平均（滲み抑制）\n");
                System.Console.Write("/LIGHT 指定時明るさ調整する（省略時＝しない)\n");
                System.Console.Write("例\n");
                System.Console.Write(" /PATH C:\\Windows\\test.bmp /TO C:\\Windows\\test2.bmp /SCALE 50\n");
                System.Console.Write(" /PATH C:\\Windows\\test.bmp  /SIZE 255 255 /MODE 1 /LIGHT\n");

                // Only the help branch disposes the writer and detaches from the console.
                if(stdout != null){
                    stdout.Dispose();
                    try{
                        Win32.FreeConsole();
                    }catch{
                    }
                }

            }else {
				//ダイアログを開く
                Form1 fm = new Form1();
                // ShowDialog blocks until the form closes, after which Main returns.
                fm.ShowDialog();
            }
        }
    }
}
