using System;
using System.Drawing;
using VGX_LOADER;
using System.Windows.Forms;

namespace VGX_Dialog
{
    /// <summary>
    /// The function-code value dialog; getHaba gives the width of a value's text in its data format.
    /// </summary>
    public class Dialog_FuncCodeSet : Form
    {
        /// <summary>
        /// wK: the characters of the value in the format (a minus sign unless plus, the integer
        /// digits, the point and decimals), with a, b and c more; flag counts thousands separators.
        /// </summary>
        public static void getHaba(ushort dataFormat, double value, bool plus, int a, int b, int c, ref int wK, bool flag)
        {
            double step = NativeMethods.GetCommFormatStep(dataFormat);
            int decimals = step < 1.0 ? (int)Math.Round(-Math.Log10(step)) : 0;
            int digits = Math.Max(1, ((long)Math.Abs(Math.Round(value, decimals))).ToString().Length);
            wK = (plus ? 0 : 1) + digits + (decimals > 0 ? decimals + 1 : 0) + (flag ? (digits - 1) / 3 : 0) + a + b + c;
        }
    }

    /// <summary>
    /// The destination check before a trace or logic access: the drive's destination H101
    /// (0 for none) against the region the program works for; the dialog asks whether to go on.
    /// </summary>
    public class Dialog_GModel : Form
    {
        private readonly int ampNo;

        private readonly Label label_Message = new Label { Location = new Point(12, 12), Size = new Size(336, 60) };

        public Dialog_GModel(int ampNo, Form parent)
        {
            this.ampNo = ampNo;
            Owner = parent;
            Controls.Add(label_Message);
            Common.MakeDialog(this, VGX_LOADER.Properties.Resources.Str_Destination_Title, new Size(360, 118));
            Common.AddOkCancel(this);
        }

        /// <summary>
        /// True when the target drive has a destination other than the program's region; the
        /// dialog then says so.
        /// </summary>
        public bool CheckH101()
        {
            ushort destination;
            if (CommLine.ReadCode(CommLine.StationOf(ampNo), "H101", out destination) != CommLine.Result.Ok || destination == 0)
            {
                return false;
            }
            XloaderIni.RegionInfo region = XloaderIni.Shared.RegionList[XloaderIni.Shared.CurrentRegionIndex];
            if (destination == region.RegionCode)
            {
                return false;
            }
            label_Message.Text = string.Format(VGX_LOADER.Properties.Resources.Str_Destination_Message, destination, region.RegionName, region.RegionCode);
            return true;
        }
    }

    /// <summary>
    /// Realtime monitor > Date and time: shows the target drive's clock beside the PC's and sets
    /// it to the PC's time or a chosen one.
    /// </summary>
    public class Dialog_InvDateTime : Form
    {
        private readonly Label label_Drive = new Label { Location = new Point(12, 12), AutoSize = true };

        private readonly Label label_PC = new Label { Location = new Point(12, 36), AutoSize = true };

        private readonly DateTimePicker dateTimePicker_Time = new DateTimePicker { Location = new Point(12, 64), Width = 200, Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy/MM/dd HH:mm:ss" };

        private readonly Timer timer_Clock = new Timer { Interval = 500 };

        private readonly int station;

        /// <summary>
        /// The drive's clock less the PC's, from the last read.
        /// </summary>
        private TimeSpan offset;

        private bool answered;

        public Dialog_InvDateTime()
        {
            API.Loader_Com_StateReady();
            station = CommLine.CurrentStation;
            Button button_Read = new Button { Text = VGX_LOADER.Properties.Resources.Str_DateTime_Read, Location = new Point(12, 100), Size = new Size(90, 26) };
            Button button_PC = new Button { Name = "button_OK", Text = "Set PC time", Location = new Point(108, 100), Size = new Size(90, 26) };
            Button button_Chosen = new Button { Text = VGX_LOADER.Properties.Resources.Str_DateTime_SetChosen, Location = new Point(204, 100), Size = new Size(90, 26) };
            Button button_Close = new Button { Text = VGX_LOADER.Properties.Resources.Str_Close, Location = new Point(300, 100), Size = new Size(80, 26), DialogResult = DialogResult.Cancel };
            button_Read.Click += (sender, e) => ReadClock();
            button_PC.Click += (sender, e) => WriteClock(DateTime.Now);
            button_Chosen.Click += (sender, e) => WriteClock(dateTimePicker_Time.Value);
            timer_Clock.Tick += (sender, e) => ShowClocks();
            Controls.AddRange(new Control[] { label_Drive, label_PC, dateTimePicker_Time, button_Read, button_PC, button_Chosen, button_Close });
            CancelButton = button_Close;
            Common.MakeDialog(this, VGX_LOADER.Properties.Resources.Str_DateTime_Title, new Size(392, 138));
            StartPosition = FormStartPosition.CenterParent;
            dateTimePicker_Time.Value = DateTime.Now;
            ReadClock();
            timer_Clock.Start();
            FormClosed += (sender, e) => timer_Clock.Dispose();
        }

        private void ReadClock()
        {
            DateTime clock;
            answered = CommLine.ReadClock(station, out clock) == CommLine.Result.Ok;
            offset = answered ? clock - DateTime.Now : TimeSpan.Zero;
            ShowClocks();
        }

        private void WriteClock(DateTime time)
        {
            if (CommLine.WriteClock(station, time) != CommLine.Result.Ok)
            {
                VGX_LOADER.Common.dispWarning(VGX_LOADER.Properties.Resources.WarnMsg_TargetInverterNotFound);
            }
            ReadClock();
        }

        private void ShowClocks()
        {
            label_Drive.Text = answered ? string.Format(VGX_LOADER.Properties.Resources.Str_DateTime_Drive, station, DateTime.Now + offset) : string.Format(VGX_LOADER.Properties.Resources.Str_DateTime_NoAnswer, station);
            label_PC.Text = string.Format(VGX_LOADER.Properties.Resources.Str_DateTime_PC, DateTime.Now);
        }
    }
}
