/*
 * Watches a warehouse door with RFID readers and books each tag that passes as an inbound or an
 * outbound movement. At load, a background task opens every configured reader over TCP and
 * registers GetUid as its tag callback. Start then runs one polling thread per opened reader.
 * GetUid passes each tag not yet in Epcs_Cache to DataProcessing on the UI thread, and time_c
 * empties that cache once reads have paused. Reader failures go through Wln, which lists them and
 * plays a repeating alarm sound until it is stopped. Closing the window closes the readers and
 * saves the alarm rows.
 */
using DevComponents.DotNetBar;
using zenrara.Common;
using zenrara.DLL;
using zenrara.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace zenrara.RFIDUnmanned
{
    public partial class FrmRFIDUnmanned : Office2007Form
    {
        /// <summary>
        /// Created once in the constructor, so every reader opened in LoadRfidReader is registered
        /// with this same delegate, which this field keeps alive for the life of the form.
        /// </summary>
        private RFIDCallBack rfidCallBack;
        /// <summary>
        /// Holds only readers that opened successfully; btn_Start_Click starts one polling thread
        /// for each entry, and FormClosing closes each one.
        /// </summary>
        private List<DLLRFIDHelper> dLLRFIDHelpers = new List<DLLRFIDHelper>();
        /// <summary>
        /// Gets the address written back by OpenByTcp, one entry per opened reader, in the same
        /// order as dLLRFIDHelpers.
        /// </summary>
        private List<byte> fComAdrs = new List<byte>();
        /// <summary>
        /// Holds the tags already handed to DataProcessing since the last clear; it is shared by
        /// the reader callback threads, the UI timer and the start button, so it is changed under
        /// its own lock.
        /// </summary>
        private List<MEPCCache> Epcs_Cache = new List<MEPCCache>();
        /// <summary>
        /// Matches a callback's tag handle to the reader that read it, giving that reader's serial
        /// number, which is stored with each booking.
        /// </summary>
        private List<MReaderInfo> mReaderInfos = new List<MReaderInfo>();
        /// <summary>
        /// 是否开启扫描
        /// </summary>
        private bool BlgRead = false;
        /// <summary>
        ///读卡线程
        /// </summary>
        private List<Thread> RfidThreads = new List<Thread>();
        /// <summary>
        /// 天线
        /// </summary>
        private List<byte> InAnt = new List<byte> { 0x80, 0x81, 0x82, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89, 0x8A, 0x8B };
        /// <summary>
        /// InitializeComponent leaves btn_Start disabled; it is enabled only after LoadRfidReader
        /// has tried every reader.
        /// </summary>
        public FrmRFIDUnmanned()
        {
            InitializeComponent();
            rfidCallBack = new RFIDCallBack(GetUid);
        }
        /// <summary>
        /// Set on each read from a known reader; time_c_Tick measures the pause since this moment.
        /// </summary>
        private DateTime DateTimeNew = new DateTime();
        /// <summary>
        /// The BJ sound loop runs while this is true; the stop-alarm button and a confirmed close
        /// set it false.
        /// </summary>
        private bool IsBJ = true;
        private bool Isphoto = true;
        private DLLNoticeUnmanned dLLNoticeUnmanned = new DLLNoticeUnmanned();
        /// <summary>
        /// Runs on whichever thread the reader library uses for its callback, so it touches the UI
        /// only through DataProcessing's Invoke.
        /// </summary>
        public void GetUid(IntPtr p, int nEvt)
        {
            RFIDTag tag = Marshal.PtrToStructure<RFIDTag>(p);
            foreach (MReaderInfo read in mReaderInfos)
            {
                // A tag whose handle belongs to no reader in mReaderInfos is ignored.
                if (read.Handle == tag.Handles)
                {
                    if (Isphoto)
                    {
                        Isphoto = false;
                    }
                    // The time is updated even for a tag already cached, so a tag that stays in
                    // range keeps the cache from being cleared.
                    DateTimeNew = DateTime.Now;
                    string lepc = tag.UID;
                    // A tag already in Epcs_Cache is skipped, so repeated reads of one tag book it
                    // once until the cache is cleared. Readers call back on their own threads, so
                    // the cache is used under its lock.
                    lock (Epcs_Cache)
                    {
                        MEPCCache cached = Epcs_Cache.Find(x => x.EPC == lepc);
                        if (cached == null)
                        {
                            cached = new MEPCCache()
                            {
                                EPC = lepc,
                                Lxlh = read.Lxlh
                            };
                            Epcs_Cache.Add(cached);
                            // The booking runs as a separate task, so the callback thread is not
                            // held while the database is queried and the UI is updated.
                            Task.Run(() =>
                            {
                                DataProcessing(lepc,read.Lxlh);
                            });

                        }
                    }
                }
            }
        }

        private void DataProcessing(string lepc, string Lxlh)
        {
            // Runs the lookup and the booking on the UI thread, so that thread is blocked for the
            // duration of the database calls.
            this.Invoke(new EventHandler(delegate
            {
                string Lepc = RFIDConvert.RFIDIsMatch(lepc);
                MStockView stockView = dLLNoticeUnmanned.GetStockView(Lepc);
                // A stock lookup that returns LAuid 0 means the tag is not in stock, so it is
                // booked as inbound using its print record; any other value books it as outbound
                // against that stock entry.
                if (stockView.LAuid == 0)
                {
                    MPrintrecord mPrintrecord = dLLNoticeUnmanned.GetPrintrecord(Lepc);
                    MNoticeUnmanned mNoticeUnmanned = new MNoticeUnmanned()
                    {
                        LAuid = mPrintrecord.LAuid,
                        Lepc = Lepc,
                        Lxlh = Lxlh
                    };
                    dLLNoticeUnmanned.SetInboundSql(mNoticeUnmanned);
                    // The newest row goes to the top, and its number is the row count before the
                    // insert plus one; with 4 rows listed, the new row is numbered 5.
                    lv_Rdata.Items.Insert(0, new ListViewItem(new string[] { (lv_Rdata.Items.Count + 1).ToString(), Lepc, mPrintrecord.Lval01, mPrintrecord.Lval02, mPrintrecord.Lval03,Lxlh, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }));
                }
                else
                {
                    MOutboundrecord mOutboundrecord = new MOutboundrecord()
                    {
                        LAuid = stockView.LAuid,
                        Lepc = Lepc,
                        Lxlh = Lxlh
                    };
                    dLLNoticeUnmanned.SetOutboundSql(mOutboundrecord);
                    lv_Cdata.Items.Insert(0, new ListViewItem(new string[] { (lv_Cdata.Items.Count + 1).ToString(), Lepc, stockView.Lval01, stockView.Lval02, stockView.Lval03, Lxlh, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }));
                }
                // Called after both the inbound and the outbound path.
                dLLNoticeUnmanned.SetOutboundRecord();
                // The tag stays in the cache while it is still being read; time_c empties the
                // cache once reads stop, so a tag that leaves and comes back is booked again.
                lv_Cdata.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }));
        }

        /// <summary>
        /// Adds the text as an alarm row (saved to lt_AlarmLog when the window closes) and sounds
        /// the alarm; callable from any thread.
        /// </summary>
        private void Wln(string text)
        {
            // Reader threads and the loading task call this method, so it re-enters itself on the
            // UI thread before touching controls.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(Wln), text);
                return;
            }
            lv_BJ.Items.Insert(0, new ListViewItem(text));
            // The visible label means a sound loop is already running, so a further alarm only
            // adds its row and does not start a second loop.
            if (!lbl_BJstatus.Visible)
            {
                IsBJ = true;
                ExecutionAlarm();
            }
        }

        private void ExecutionAlarm()
        {
            lbl_BJstatus.Visible = true;
            // The loop runs as a task so the UI thread is not blocked while it plays and sleeps.
            new Task(BJ).Start();
        }

        /// <summary>
        /// Plays the scan sound every 2.5 seconds until IsBJ is false; it checks the flag only
        /// between sleeps, so stopping can take up to 2.5 seconds.
        /// </summary>
        private void BJ() 
        {
            while (IsBJ)
            {
                ScanConfig.PlayScannedSound();
                Thread.Sleep(2500);
            }
        }


        private void FrmRFIDUnmanned_Load(object sender, EventArgs e)
        {
            // Splits the window into two columns; at the designer width of 1073 each half is 536
            // pixels.
            int width = this.Width / 2;
            SetLocation(width);
            // Opening readers can be slow, so it runs off the UI thread while the columns below
            // are set up.
            Task task = new Task(LoadRfidReader);
            task.Start();
            List<string> columns = dLLNoticeUnmanned.GetRCloums();
            List<string> Ccolumns = dLLNoticeUnmanned.GetCCloums();
            // The loop runs by the inbound column count and indexes the outbound list with the
            // same i, so the outbound list must have at least as many entries.
            for (int i = 0; i < columns.Count; i++)
            {
                lv_Cdata.Columns.Add(Ccolumns[i]);
                lv_Rdata.Columns.Add(columns[i]);
                lv_Cdata.Columns[i].Width = 100;
                lv_Rdata.Columns[i].Width = 100;
            }
        }

        /// <summary>
        /// Gives the left boxes (alarms, inbound) the given width and places the right boxes
        /// (readers, outbound) at that x, keeping each box's own y.
        /// </summary>
        private void SetLocation(int width)
        {
            gb_bj.Width = width;
            lv_BJ.Width = width;
            Point xy = gb_bj.Location;
            gb_dxq.Location = new Point(width, xy.Y);
            gb_dxq.Width = width;
            gb_r.Width = width;
            Point xy2 = gb_r.Location;
            gb_c.Location = new Point(width, xy2.Y);
            gb_c.Width = width;
        }

        /// <summary>
        /// 读写器初始化
        /// </summary>
        private void LoadRfidReader()
        {
            DLLReaders dLLReaders = new DLLReaders();
            List<MReaders> mReaders = dLLReaders.GetInfo();
            for (int i = 0; i < mReaders.Count; i++)
            {
                // Only readers whose Ltypes is 0 are opened here; the same filter picks the rows
                // listed below.
                if (mReaders[i].Ltypes == 0)
                {
                    try
                    {
                        DLLRFIDHelper dLLRFIDHelper = new DLLRFIDHelper();
                        byte FComAdr = 0xff;
                        dLLRFIDHelper.ReadType = mReaders[i].Ltype;
                        // A non-zero result is thrown and caught below, so a reader that fails to
                        // open raises an alarm and the remaining readers are still tried.
                        if (dLLRFIDHelper.OpenByTcp(Convert.ToInt32(mReaders[i].Lport), mReaders[i].Lip, ref FComAdr) != 0)
                            throw new InvalidOperationException("读写器打开失败");
                        fComAdrs.Add(FComAdr);
                        // The reader's handle and serial number are stored only after the callback
                        // is registered, and only for a reader that opened, so GetUid can match
                        // tags only from these readers.
                        dLLRFIDHelper.Init_CallBack(rfidCallBack, true);
                        dLLRFIDHelpers.Add(dLLRFIDHelper);
                        MReaderInfo mReaderInfo = new MReaderInfo();
                        mReaderInfo.Handle = dLLRFIDHelper.FrmHandle;
                        mReaderInfo.Lxlh = dLLRFIDHelper.GetSeriaNo();
                        mReaderInfos.Add(mReaderInfo);
                    }
                    catch (Exception ec)
                    {
                        this.Wln("读写器：" + mReaders[i].Lip + "初始化失败");
                        continue;
                    }
                }
            }
            this.Invoke(new Action(delegate
            {
                for (int i = 0; i < mReaders.Count; i++)
                {
                    if (mReaders[i].Ltypes == 0)
                    {
                        // Lists every matching reader from the database rows, including any that
                        // failed to open, with the serial number from the database rather than
                        // from the device.
                        lv_ReadInfo.Items.Add(new ListViewItem(new string[] { mReaders[i].Lip, AppConfig.GetEIpStatus("",mReaders[i].Ltypes), mReaders[i].Lxlh, mReaders[i].Lwz }));
                    }
                }
                lv_ReadInfo.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);      
                btn_Start.Enabled = true;
            }));
        }

        /// <summary>
        /// The start and stop buttons share this handler and are told apart by the sender's Name.
        /// </summary>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            ToolStripButton toolStripButton = (ToolStripButton)sender;
            if (toolStripButton.Name == "btn_Start")
            {
                this.lbl_status.Text = "正在监控.....";
                BlgRead = true;
                btn_Start.Enabled = false;
                btn_Stop.Enabled = true;
                for (int i = 0; i < dLLRFIDHelpers.Count; i++)
                {
                    Thread t = new Thread(new ParameterizedThreadStart(ReadTID))
                    {
                        IsBackground = true,
                        Priority = ThreadPriority.Highest
                    };
                    t.Start(dLLRFIDHelpers[i]);
                    RfidThreads.Add(t);
                }
                // The cache is cleared on start so tags left from an earlier run are booked again.
                lock (Epcs_Cache)
                {
                    Epcs_Cache.Clear();
                }
            }
            else
            {
                this.lbl_status.Text = "等待启动监控";
                // Clearing the flag ends each ReadTID loop after its current antenna pass.
                BlgRead = false;
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;
                for (int i = 0; i < RfidThreads.Count; i++)
                {
                    // A thread still polling after 100 ms is aborted, so it cannot go on beside
                    // the threads of a later start.
                    if (!RfidThreads[i].Join(100))
                        RfidThreads[i].Abort();
                }
                RfidThreads.Clear();
            }
        }

        /// <summary>
        /// 读标签
        /// </summary>
        /// <param name="obj"></param>
        private void ReadTID(object obj)
        {
            //循环读取标签数据
            DLLRFIDHelper Reader = (DLLRFIDHelper)obj;
            try
            {
                while (BlgRead)
                {
                    // ReadType is the reader's antenna count and picks the first ReadType codes of
                    // InAnt, so it must be at most 12.
                    for (int i = 0; i < Reader.ReadType; i++)
                    {
                        int fCmdRet = Reader.Inventory(InAnt[i]);
                        // A result other than 1 is only logged; polling goes on.
                        if (fCmdRet != 1)
                        {
                            AppCommon.SetLog("读写器错误代码：" + fCmdRet, "无人监控界面");
                        }
                    }
                }
            }

            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                // The failing reader is closed and raises an alarm; the other readers go on.
                AppCommon.SetLog(ex.Message, "无人监控界面");
                Reader.CloseByTcp();
                this.Wln("读写器：" + Reader.ipAddr + "读取失败");
            }

        }

        /// <summary>
        /// Fires every 2000 ms, as set in the designer; it clears the cache only after the reads
        /// have paused.
        /// </summary>
        private void time_c_Tick(object sender, EventArgs e)
        {
            DateTime now = DateTime.Now;
            TimeSpan tm = now - DateTimeNew;
            // Seconds is the seconds part of the span, not the total; a pause of 3.5 s gives 3,
            // which passes the test and clears the cache.
            if (tm.Seconds > 2)
            {
                if (Epcs_Cache.Count > 0)
                {
                    lock (Epcs_Cache)
                    {
                        Epcs_Cache.Clear();
                    }
                }
            }
        }

        private void FrmRFIDUnmanned_FormClosing(object sender, FormClosingEventArgs e)
        {
            // btn_Start is disabled both while readers are loading and while monitoring runs, so
            // in either state the close is refused silently.
            if (!btn_Start.Enabled)
            {
                e.Cancel = true;
            }
            else
            {
                if (BlgRead)
                {
                    MessageBox.Show("请停止监控后再退出！", "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
                else
                {
                    if (MessageBox.Show("是否继续退出监控界面？", "系统提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question)== DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        for (int i = 0; i < dLLRFIDHelpers.Count; i++)
                        {
                            dLLRFIDHelpers[i].CloseByTcp();
                        }
                        IsBJ = false;
                        DLLAlarmLog dLLAlarmLog = new DLLAlarmLog();
                        for (int i = 0; i < lv_BJ.Items.Count; i++)
                        {
                            // Each alarm row is saved by its first column text, from the newest
                            // row to the oldest.
                            dLLAlarmLog.SetAlarmLog(lv_BJ.Items[i].SubItems[0].Text);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops the sound loop and hides the label, so the next Wln call starts a new alarm.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            IsBJ = false;
            lbl_BJstatus.Visible = false;
        }

        private void FrmRFIDUnmanned_SizeChanged(object sender, EventArgs e)
        {
            // Runs the same column split as Load, so the layout follows the new window width.
            int width = this.Width / 2;
            SetLocation(width);
        }
    }
}
