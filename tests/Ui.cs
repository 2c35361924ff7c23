using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain;

namespace Tests
{
    // Drives the program's own forms: calls their private handlers and answers the modal
    // windows they open (message boxes, choosers), collecting the message texts.
    public static class Ui
    {
        public static string ServerAddress = Environment.GetEnvironmentVariable("ERP_SERVER") ?? "127.0.0.1:8080";

        static Ui()
        {
            FormMain.AppConfigFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "erp-tests-" + Guid.NewGuid().ToString("N") + ".xml");
            System.IO.File.WriteAllText(FormMain.AppConfigFileName, "<?xml version=\"1.0\" encoding=\"utf-8\"?><Configuration><ServerAddress>" + ServerAddress + "</ServerAddress></Configuration>");
            FormMain.SystemParameter.ServerAddress = ServerAddress;
        }

        // Runs the action with the settings file as the program ships it (a copy of bin/Application.Config.XML, pointed at
        // the test server), then goes back to the tests' own.
        public static void WithShippedSettings(Action action)
        {
            string config = FormMain.AppConfigFileName, e = "";
            FormMain.AppConfigFileName = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.Copy(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FormMain).Assembly.Location), "Application.Config.XML"), FormMain.AppConfigFileName, true);
                if (!ClassLibraryCommon.ClassXML.Write(FormMain.AppConfigFileName, "ServerAddress", ServerAddress, ref e))
                    throw new Exception(e);
                action();
            }
            finally
            {
                FormMain.AppConfigFileName = config;
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            return m.Invoke(target, m.GetParameters().Length == 2 && args.Length == 0 ? new object[] { null, EventArgs.Empty } : args);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)Field(target, field).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            Field(target, field).SetValue(target, value);
        }

        // The field of that name, private ones of base classes included.
        static FieldInfo Field(object target, string field)
        {
            FieldInfo f = null;
            for (Type t = target.GetType(); f == null && t != null; t = t.BaseType)
                f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            return f;
        }

        // Runs the action; each modal window it opens is given to answer (default: close it with
        // OK / Yes; a message box is answered with reply). Returns the texts of the message boxes shown.
        public static List<string> Run(Action action, Func<Form, bool> answer = null, DialogResult reply = DialogResult.Yes)
        {
            List<string> texts = new List<string>();
            HashSet<Form> seen = new HashSet<Form>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (!f.Visible || !f.Modal || seen.Contains(f)) continue;
                    seen.Add(f);
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        texts.Add((string)text.GetValue(f));
                        f.DialogResult = reply;
                        f.Close();
                    }
                    else if (answer == null || !answer(f))
                    {
                        f.Close();
                    }
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        // Drills through the form's report viewer into the report with the parameter holding the values (no message may show);
        // returns the report it filled.
        public static LocalReport Drill(Form form, string parameter, params string[] values)
        {
            LocalReport report = new LocalReport();
            ReportParameter p = new ReportParameter(parameter, values[0]);
            for (int i = 1; i < values.Length; i++)
                p.Values.Add(values[i]);
            report.SetParameters(new[] { p });
            Xunit.Assert.Empty(Run(() => Call(form, "reportViewer_Drillthrough", null, new DrillthroughEventArgs(report))));
            return report;
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }
    }
}
