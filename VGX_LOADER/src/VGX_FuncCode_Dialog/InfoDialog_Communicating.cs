/*
 * Shown while auto-tuning runs. It polls the device once a second through PrdAdaptor function-code
 * reads and closes itself when tuning finishes, fails, or is cancelled, leaving the reason for
 * GetExitCase. Each tick stops the timer and calls GetInvStatus, then restarts the timer only when
 * the result is true and not FINISH. GetInvStatus first checks the alarm bit in M14 and, when it
 * is set, turns the M16 error number into display text for GetAlmCode. Otherwise it reads the
 * tuning progress code: 0 finishes, 30 aborts, and any other value updates the label. A read
 * exception ends polling with EXP.
 */
using System;
using System.Windows.Forms;

namespace VGX_FuncCode_Dialog
{
    /// <summary>
    /// Dialog box to display the current status during automatic adjustment
    /// </summary>
    public partial class InfoDialog_Communicating : Form
    {
        /// <summary>
        /// Supplies the function code to poll for progress and converts raw values into display
        /// text.
        /// </summary>
        private readonly AutoTuningInfo autoInfo;
        private readonly Int16 selectKyoku;
        private readonly UInt16 selectTun;

        private const Int32 STATUS_MAX = 100;

        private string almCode;

        /// <summary>
        /// Termination Status
        /// </summary>
        public enum ATT_EXIT_STATUS
        {
            /// <summary>
            /// Normal
            /// </summary>
            FINISH,
            /// <summary>
            /// Stop Button Interaction
            /// </summary>
            DISP_CANCEL,
            /// <summary>
            /// Occurrence of  TP interruption
            /// </summary>
            TP_STOP,
            /// <summary>
            /// unusual
            /// </summary>
            ABNORMALITY,
            /// <summary>
            /// Failure of ALARM
            /// </summary>
            ALARM,
            /// <summary>
            /// BX signal during auto-tuning
            /// </summary>
            BX,
            /// <summary>
            /// Communications Timeout
            /// </summary>
            TIMEOUT,
            /// <summary>
            /// Communications exception
            /// </summary>
            EXP
        }

        /// <summary>
        /// This starts as DISP_CANCEL and changes only when polling ends on its own. A close by any
        /// other route, such as the Cancel button or the window's close box, therefore reports
        /// DISP_CANCEL.
        /// </summary>
        ATT_EXIT_STATUS exitCase = ATT_EXIT_STATUS.DISP_CANCEL;

        private VGX_LOADER.Class.AlarmCodeXml m_AlarmCodeXML;

        /// <summary>
        /// Private, so the dialog can only be built with the tuning parameters and alarm
        /// definitions.
        /// </summary>
        private InfoDialog_Communicating() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="kyoku">adjustment song</param>
        /// <param name="select">Car and automatic adjustment method</param>
        /// <param name="info">Automatic adjustment information</param>
        /// <param name="alarmCode">Alarm code definitions</param>
        public InfoDialog_Communicating(Int16 kyoku, UInt16 select, AutoTuningInfo info, VGX_LOADER.Class.AlarmCodeXml alarmCode)
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            selectKyoku = kyoku;
            selectTun = select;
            autoInfo = info;

            SetLabel("");

            this.progressBar_Status.Visible = false;

            // Polling starts in the constructor, so the first check comes about one second after
            // construction; FormClosing stops the timer.
            this.timer_Status.Interval = 1000;
            this.timer_Status.Start();

            m_AlarmCodeXML = alarmCode;
        }

        /// <summary>
        /// Set the text displayed on the dialog box
        /// </summary>
        /// <param name="inv_str">text for display</param>
        public void SetLabel(string inv_str)
        {
            this.label_Progress.Text = inv_str;
        }


        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.timer_Status.Stop();
            exitCase = ATT_EXIT_STATUS.DISP_CANCEL;
            this.Close();
        }


        private void InfoDialog_Communicating_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timer_Status.Stop();
        }

        private void timer_Status_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the device is read, so ticks cannot pile up behind a slow
            // read. It is restarted only when polling continues.
            this.timer_Status.Stop();

            if (!GetInvStatus())
            {
                this.Close();
            }
            else
            {
                if (exitCase != ATT_EXIT_STATUS.FINISH)
                {
                    this.timer_Status.Start();
                }
                else
                {
                    this.Close();
                }
            }
        }

        private bool GetInvStatus()
        {
            UInt16 alarmCode = 0;

            try
            {
                // Trouble occurrence?
                alarmCode = (UInt16)(PrdAdaptor.ReadFuncCode("M14") >> 11 & 0x01);
            }
            catch
            {
                exitCase = ATT_EXIT_STATUS.EXP;
                return false;
            }

            if (alarmCode == 1)
            {
                // Cleared on each alarm check, so GetAlmCode returns null when M16 reads 0 and no
                // code is looked up.
                almCode = null;
                try
                {
                    // Failure code
                    UInt16 errorNo = PrdAdaptor.ReadFuncCode("M16");

                    if (errorNo != 0)
                    {
                        VGX_LOADER.Class.AlarmCodeXml.ErrorCode errorCode = m_AlarmCodeXML.GetErrorCode(errorNo);
                        almCode = errorCode.Display;
                    }
                }
                catch
                {
                    exitCase = ATT_EXIT_STATUS.EXP;
                    return false;
                }
            }

            if (alarmCode != 0)
            {
                // Any alarm, whether or not its code was resolved, ends polling as ALARM.
                exitCase = ATT_EXIT_STATUS.ALARM;
                return false;
            }
            else
            {
                alarmCode = 0;
                try
                {
                    // If the tuning info names no function code, k80 is polled instead.
                    if (String.IsNullOrEmpty(autoInfo.PresentData.FunctionCode))
                        alarmCode = PrdAdaptor.ReadFuncCode("k80");
                    else
                        alarmCode = PrdAdaptor.ReadFuncCode(autoInfo.PresentData.FunctionCode);
                }
                catch
                {
                    exitCase = ATT_EXIT_STATUS.EXP;
                    return false;
                }

                // A value of 0 returns true with FINISH, so the tick closes the dialog. A value of
                // 30 ends as ABNORMALITY. Any other value is shown through ConvertPresentToString
                // and polling continues.
                if (alarmCode == 0)
                {
                    this.timer_Status.Stop();
                    exitCase = ATT_EXIT_STATUS.FINISH;
                    return true;
                }
                else if (alarmCode == 30)
                {
                    this.timer_Status.Stop();
                    exitCase = ATT_EXIT_STATUS.ABNORMALITY;
                    return false;
                }
                else
                {
                    SetLabel(autoInfo.ConvertPresentToString(alarmCode));
                    return true;
                }
            }
        }

        /// <summary>
        /// Reads fc and formats the value with ToDataFormatString. An empty code formats 0 without
        /// a read, and a failed read returns null instead of text.
        /// </summary>
        private string GetInvFuncCodeValue(string fc, UInt16 format)
        {
            UInt16 tmpData = 0;

            if (!(fc == ""))
            {
                try
                {
                    tmpData = PrdAdaptor.ReadFuncCode(fc);
                }
                catch
                {
                    return null;
                }
            }

            return autoInfo.ToDataFormatString(tmpData, format);
        }


        /// <summary>
        /// Termination Status
        /// </summary>
        /// <returns>Termination Information</returns>
        public ATT_EXIT_STATUS GetExitCase()
        {
            // Read after the dialog closes; it explains why polling ended, or gives DISP_CANCEL
            // for any other close.
            return exitCase;
        }

        /// <summary>
        /// failure information
        /// </summary>
        /// <returns>failure information</returns>
        public string GetAlmCode()
        {
            // Display text of the last resolved alarm, or null if none was resolved.
            return almCode;
        }

        private void label_Progress_Click(object sender, EventArgs e)
        {
        }

        private void InfoDialog_Communicating_KeyDown(object sender, KeyEventArgs e)
        {
            // Key-down events with Alt held are marked handled at the form level.
            if (e.Alt)
                e.Handled = true;
        }
    }
}
