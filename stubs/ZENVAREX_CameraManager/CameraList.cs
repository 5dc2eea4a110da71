// Sample plug-in standing in for the maker's ZENVAREX_CameraManager (served as plug-in 1's file 1.dll):
// a form that lists the video devices of this machine, and a method for a RunMethod button.
using System;
using System.IO;
using System.Windows.Forms;

namespace ZENVAREX_CameraManager
{
    public class CameraList : Form
    {
        public CameraList()
        {
            Name = "CameraList";
            Text = "Kamera Listesi";
            ListBox lbCameras = new ListBox { Dock = DockStyle.Fill };
            if (Directory.Exists("/dev"))
                lbCameras.Items.AddRange(Directory.GetFiles("/dev", "video*"));
            if (lbCameras.Items.Count == 0)
                lbCameras.Items.Add("Kamera bulunamadı");
            Controls.Add(lbCameras);
        }
    }

    public class CameraScan
    {
        // RunMethod: shows the list scanned anew in a window of its own
        public void Scan(object sender, EventArgs e)
        {
            new CameraList { Text = "Kamera Tarama" }.Show();
        }
    }
}
