// Stand-in for Outlook loading the add-in OlDirArcEx.dll that lies beside it. It opens one mail
// made from its arguments, starts the add-in as the VSTO runtime does, loads its ribbon for the
// mail's window, prints it, selects a profile in the drop-down and clicks a control:
//   OutlookHost.exe [/SUBJECT=text] [/FROM=address] [/TO=address] [/CC=address] [/BCC=address]
//                   [/BODY=text] [/SELECT=index] [/CLICK=button name or label] [attachment file]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace OutlookHost
{
    public static class Host
    {
        public static readonly Application Application = new Application();
        public static readonly MAPIFolder Inbox = new MAPIFolder();
        private static Assembly s_AddIn;

        private class HostContext : IServiceProvider
        {
            public object GetService(Type serviceType)
            {
                return serviceType == typeof(Application) ? Application : null;
            }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            MailItem mail = Inbox.CreateMail();
            int select = -1;
            string click = null;
            foreach (string arg in args)
            {
                Match m = Regex.Match(arg, @"^/(\w+)=(.*)$", RegexOptions.Singleline);
                switch (m.Success ? m.Groups[1].Value.ToUpperInvariant() : "")
                {
                    case "SUBJECT": mail.Subject = m.Groups[2].Value; break;
                    case "FROM": mail.SenderEmailAddress = m.Groups[2].Value; break;
                    case "TO": mail.To = m.Groups[2].Value; break;
                    case "CC": mail.CC = m.Groups[2].Value; break;
                    case "BCC": mail.BCC = m.Groups[2].Value; break;
                    case "BODY": mail.Body = m.Groups[2].Value; break;
                    case "SELECT": select = int.Parse(m.Groups[2].Value); break;
                    case "CLICK": click = m.Groups[2].Value; break;
                    default: mail.Attachments.Add(arg); break;
                }
            }
            StartAddIn();
            foreach (RibbonBase ribbon in OpenWindow(mail))
            {
                Console.Write(Print(ribbon));
                if (select >= 0)
                {
                    Select(ribbon, select);
                    Console.WriteLine("selected: " + Controls(ribbon).OfType<RibbonDropDown>().First().SelectedItem.Label);
                }
                if (click != null)
                {
                    Console.WriteLine("click: " + click);
                    Click(ribbon, click);
                }
            }
        }

        /// <summary>Creates the add-in and initializes it, as the VSTO runtime does.</summary>
        public static void StartAddIn()
        {
            s_AddIn = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "OlDirArcEx.dll"));
            Type type = s_AddIn.GetTypes().Single(t => typeof(OutlookAddInBase).IsAssignableFrom(t));
            HostContext context = new HostContext();
            IEntryPoint addIn = (IEntryPoint)Activator.CreateInstance(type, new Factory(), context);
            addIn.Initialize(context);
        }

        /// <summary>Shows the mail in a new window and loads the add-in's ribbons for it.</summary>
        public static List<RibbonBase> OpenWindow(MailItem mail)
        {
            Application.Open(mail);
            List<RibbonBase> ribbons = new List<RibbonBase>();
            foreach (Type type in s_AddIn.GetTypes().Where(t => typeof(RibbonBase).IsAssignableFrom(t)))
            {
                RibbonBase ribbon = (RibbonBase)Activator.CreateInstance(type);
                ribbon.PerformLoad();
                ribbons.Add(ribbon);
            }
            return ribbons;
        }

        /// <summary>Every control of the ribbon's groups, with the items of its menus.</summary>
        private static IEnumerable<RibbonControl> Controls(RibbonBase ribbon)
        {
            foreach (RibbonGroup group in ribbon.Tabs.SelectMany(t => t.Groups))
                foreach (RibbonControl control in group.Items)
                {
                    yield return control;
                    if (control is RibbonMenu)
                        foreach (RibbonControl item in ((RibbonMenu)control).Items) yield return item;
                }
        }

        /// <summary>The ribbon as text: each group with its controls, a drop-down's selected item marked with *.</summary>
        public static string Print(RibbonBase ribbon)
        {
            StringBuilder text = new StringBuilder();
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                text.AppendLine("[" + tab.Label + "]");
                foreach (RibbonGroup group in tab.Groups)
                {
                    text.AppendLine(" " + group.Label);
                    foreach (RibbonControl control in group.Items)
                    {
                        if (control is RibbonDropDown)
                        {
                            RibbonDropDown dropDown = (RibbonDropDown)control;
                            text.AppendLine("  " + dropDown.Name + ": " + string.Join(" | ", dropDown.Items.Select(i => (i == dropDown.SelectedItem ? "*" : "") + i.Label)));
                        }
                        else if (control is RibbonMenu)
                            text.AppendLine("  " + control.Label + ": " + string.Join(" | ", ((RibbonMenu)control).Items.Select(i => i.Label)));
                        else
                            text.AppendLine("  " + (control is RibbonSeparator ? "---" : control.Label));
                    }
                }
            }
            return text.ToString();
        }

        /// <summary>Selects the profile at the index in the ribbon's drop-down, as the user does.</summary>
        public static void Select(RibbonBase ribbon, int index)
        {
            Controls(ribbon).OfType<RibbonDropDown>().First().Select(index);
        }

        /// <summary>Clicks the first button whose name or label is the given one.</summary>
        public static void Click(RibbonBase ribbon, string name)
        {
            Controls(ribbon).OfType<RibbonButton>().First(b => b.Name == name || b.Label == name).PerformClick();
        }
    }
}
