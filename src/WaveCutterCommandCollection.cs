/*
 * Keeps an ordered list of wave-editing commands and runs them against a WaveData object. Commands
 * are added either as whole objects or by building one from their parameters. They can also be
 * loaded from a binary file, or saved to one, through each command's own Read and Write, so a
 * round trip depends on those two staying in step. RunCommandSequence walks the list in order. For
 * each command it copies the parameters into the WaveData and then calls the operation chosen by
 * the command's kind. List and file errors are rethrown wrapped in a System.Exception whose
 * message names the method and keeps the original as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CYTAFEN.Devel.Application.WaveCutter
{
    /// <summary>
    /// 内部コマンドのコレクションクラスです．
    /// </summary>
    public class WaveCutterCommandCollection
    {
        /// <summary>
        /// This is the only state. Every method, including file load and command execution, works
        /// on whatever list this field holds at the time of the call.
        /// </summary>
        List<WaveCutterCommand> items_; // 内部コマンドリストデータ

        /// <summary>
        /// クラスのコンストラクタです。
        /// </summary>
        public WaveCutterCommandCollection()
        {
            items_ = new List<WaveCutterCommand>();
            Clear();
        }

        /// <summary>
        /// items_属性へのアクセスメソッドです。
        /// </summary>
        public List<WaveCutterCommand> Items
        {
            get { return items_; }
            // The getter hands out the live list and the setter stores the caller's list as is, so
            // outside changes through either show up in every later Add, Remove, ReadFromFile or
            // RunCommandSequence.
            set { items_ = value; }
        }

        /// <summary>
        /// リストへの追加です。
        /// </summary>
        /// <param name="item">追加するコマンド</param>
        public void Add(WaveCutterCommand item)
        {
            items_.Add(item);
        }

        /// <summary>
        /// リストへの追加です。
        /// </summary>
        /// <param name="command">内部コマンド名</param>
        /// <param name="volumeThreshold">音量閾値</param>
        /// <param name="timeThreshold">時間閾値（ミリ秒）</param>
        /// <param name="noiseThreshold">ノイズ出力基準</param>
        /// <param name="blankTime">無音区間と断定する時間</param>
        /// <param name="channel">対象かチャンネル番号
        /// （０は全チャンネル、0以上はその番号のチャンネルを指定）
        /// </param>
        public void Add(WaveCutterCommand.Commands command,
            float volumeThreshold, int timeThreshold, float noiseThreshold, int blankTime, int channel)
        {
            // A new command object is built for each call, so adding the same parameters twice
            // gives two separate entries.
            WaveCutterCommand cmd = new WaveCutterCommand();

            cmd.Command = command;
            cmd.VolumeThreshold = volumeThreshold;
            cmd.TimeThreshold = timeThreshold;
            cmd.NoiseThreshold = noiseThreshold;
            cmd.BlankTime = blankTime;
            cmd.Channel = channel;
            items_.Add(cmd);
        }

        /// <summary>
        /// リストを空にして初期化します。
        /// </summary>
        public void Clear()
        {
            items_.Clear();
        }

        /// <summary>
        /// リストから削除します。
        /// </summary>
        /// <param name="item">削除するアイテム</param>
        public void Remove(WaveCutterCommand item)
        {
            try
            {
                // List.Remove drops only the first entry equal to item and simply returns false
                // when nothing matches, so a missing item does not reach the catch block.
                items_.Remove(item);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveCutterCommandCollection.Remove(item))\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }

        /// <summary>
        /// リストから削除します。
        /// </summary>
        /// <param name="index">削除する要素の位置</param>
        public void RemoveAt(int index)
        {
            try
            {
                // An index outside 0..Count-1 makes List.RemoveAt throw
                // ArgumentOutOfRangeException, which is rethrown wrapped below.
                items_.RemoveAt(index);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveCutterCommandCollection.Remove(item))\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }

        #region ファイルからの入力処理

        /// <summary>
        /// ファイルから読み取ります。（リストは初期化されます）
        /// </summary>
        /// <param name="path">読み取るファイル名</param>
        public bool ReadFromFile(string path)
        {
            BinaryReader reader = null;
            try
            {
                // The list is emptied before the file is opened. If opening fails the list stays
                // empty, and if reading fails part way it keeps only the commands read before the
                // error.
                items_.Clear();
                reader = new BinaryReader(File.Open(path, FileMode.Open, FileAccess.Read));

                // No count or header is read: records are taken back to back until the stream
                // position reaches its length, each Read consuming exactly one command.
                while(reader.BaseStream.Position < reader.BaseStream.Length)
                {
                    WaveCutterCommand cmd = new WaveCutterCommand();
                    cmd.Read(reader);
                    this.items_.Add(cmd);
                }
                // Success is the only path that returns; every failure leaves through the wrapped
                // exception instead of returning false.
                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveCutterCommandCollection.Read(path))\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
            finally
            {
                // The reader is closed on both the success and the exception path, and the null
                // check covers a failure in File.Open before the reader exists.
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }
        #endregion


        #region 削除処理

        /// <summary>
        /// 指定された範囲の指定項目を削除します。
        /// </summary>
        /// <param name="index">開始添字</param>
        /// <param name="count">個数</param>
        public void RemoveRange(int index, int count)
        {
            try
            {
                // A count of 0 removes nothing; an index or count that runs past the end makes
                // List.RemoveRange throw, and that is wrapped below.
                items_.RemoveRange(index, count);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveCutterCommandCollection.Remove(item))\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
        }
        #endregion

        #region ファイルへの出力処理

        /// <summary>
        /// 指定されたWaveDataクラスに対して、リスト内のコマンドを順に実行する
        /// </summary>
        /// <param name="data">コマンド操作対象のWavデータ</param>
        public void RunCommandSequence(WaveData data)
        {
            // Commands run in list order, and each one's thresholds, blank time and channel are
            // written into data before its operation. Afterwards data still holds the last
            // command's settings.
            foreach (WaveCutterCommand cmd in items_)
            {
                data.VolumeThreshold = cmd.VolumeThreshold;
                data.TimeThreshold = cmd.TimeThreshold;
                data.NoiseThreshold = cmd.NoiseThreshold;
                data.BlankTime = cmd.BlankTime;
                data.Channel = cmd.Channel;

                // The switch has no default, so a Commands value not listed here only changes
                // data's parameters and runs no operation.
                switch (cmd.Command)
                {
                    case WaveCutterCommand.Commands.AddSilence:
                        data.AddSilence();
                        break;
                    case WaveCutterCommand.Commands.ClipSound:
                        data.ClipSound();
                        break;
                    case WaveCutterCommand.Commands.Normalize:
                        data.Normailze();
                        break;
                    case WaveCutterCommand.Commands.ReduceNoise:
                        data.ReduceNoise();
                        break;
                    case WaveCutterCommand.Commands.ConvertToMonophonic:
                        data.ConvertToMonophonic();
                        break;
                    case WaveCutterCommand.Commands.Split:
                        data.SplitSound();
                        break;
                }
            }
        }

        /// <summary>
        /// リスト内の処理を外部ファイルに書き出します。
        /// </summary>
        /// <param name="path">出力するファイル名</param>
        public bool WriteToFile(string path)
        {
            BinaryWriter writer = null;
            try
            {
                // FileMode.Create replaces an existing file or makes a new one, so earlier
                // contents are lost even if a later Write fails.
                writer = new BinaryWriter(File.Open(path, FileMode.Create, FileAccess.Write));

                // Commands are written in list order, which is the order ReadFromFile rebuilds
                // them in.
                foreach(WaveCutterCommand cmd in items_)
                {
                    cmd.Write(writer);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("(WaveCutterCommandCollection.Write(writer))\n[" + ex.Source
                    + "]" + ex.Message + "\n", ex);
            }
            finally
            {
                if(writer != null)
                {
                    writer.Close();
                }
            }
        }
        #endregion ファイル入出力系
    }
}
