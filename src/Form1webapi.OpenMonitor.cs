/*
 * Responds to a button click by opening a new Form4查看版本_websocket window, without blocking the
 * calling form.
 */
using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using WebSocketSharp; //需要使用nuget控制台安装  Install-Package websocket-sharp -Pre

namespace WindowsFormsApp1webapi
{
    public partial class Form1webapi : Form
    {
       
        private void btn开始实时监控_Click(object sender, EventArgs e)
        {

            // Each click creates a separate instance, so repeated clicks open several windows.
            Form4查看版本_websocket frm = new Form4查看版本_websocket();
            // Show is non-modal and returns immediately, leaving this form usable.
            frm.Show();

        }   
    }
}
