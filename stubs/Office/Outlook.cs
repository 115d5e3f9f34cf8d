// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook) and for the VSTO
// add-in runtime (Microsoft.Office.Tools.Outlook, Microsoft.VisualStudio.Tools.Applications.Runtime):
// a mail with sender, recipients, subject, body and attachments in a folder of one store, the
// window that shows it, and the add-in base class that a host starts.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Interop.Outlook
{
    public class Application
    {
        private Inspector m_Inspector;

        public Inspector ActiveInspector()
        {
            return m_Inspector;
        }

        /// <summary>Shows the mail in a new window, which becomes the active one.</summary>
        public void Open(MailItem mail)
        {
            m_Inspector = new Inspector { CurrentItem = mail };
        }
    }

    public class Inspector
    {
        public object CurrentItem { get; internal set; }
    }

    public class Explorer
    {
    }

    public class MAPIFolder
    {
        // Entry ID -> mail, of every folder: the messages of the store.
        internal static readonly Dictionary<string, MailItem> s_Messages = new Dictionary<string, MailItem>();

        /// <summary>
        /// A fixed value in this stub, unlike Outlook, where StoreID is the hex-encoded entry ID of
        /// the folder's store.
        /// </summary>
        public string StoreID { get; } = "STORE";

        public MailItem CreateMail()
        {
            // The stub gives a new mail its entry ID at once, unlike Outlook, where an item has an
            // empty EntryID until it is saved.
            MailItem mail = new MailItem { Parent = this, EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant() };
            s_Messages[mail.EntryID] = mail;
            return mail;
        }
    }

    public class MailItem
    {
        public string EntryID { get; internal set; }
        public object Parent { get; internal set; }
        public string SenderEmailAddress { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public Attachments Attachments { get; } = new Attachments();
    }

    public class Attachments : List<Attachment>
    {
        public Attachment Add(string path)
        {
            Attachment attachment = new Attachment { FileName = Path.GetFileName(path), Content = File.ReadAllBytes(path) };
            Add(attachment);
            return attachment;
        }
    }

    public class Attachment
    {
        internal byte[] Content;
        public string FileName { get; internal set; }

        public void SaveAsFile(string path)
        {
            File.WriteAllBytes(path, Content);
        }
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>How the runtime starts an add-in.</summary>
    public interface IEntryPoint
    {
        void Initialize(IServiceProvider hostContext);
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    public class Factory
    {
        private readonly RibbonFactory m_RibbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return m_RibbonFactory;
        }
    }

    public interface IFormRegion
    {
    }

    public class FormRegionCollectionBase : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list) : base(list)
        {
        }
    }

    public abstract class OutlookAddInBase : IEntryPoint
    {
        private IServiceProvider m_HostContext;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            m_HostContext = serviceProvider;
        }

        void IEntryPoint.Initialize(IServiceProvider hostContext)
        {
            m_HostContext = hostContext;
            Initialize();
        }

        protected virtual void Initialize()
        {
        }

        protected T GetHostItem<T>(Type type, string cookie)
        {
            return (T)m_HostContext.GetService(type);
        }

        // This add-in has no form regions.
        public IList<IFormRegion> GetFormRegions()
        {
            return new List<IFormRegion>();
        }

        public FormRegionCollectionBase GetFormRegions(Microsoft.Office.Interop.Outlook.Explorer explorer, Type type)
        {
            return (FormRegionCollectionBase)Activator.CreateInstance(type, GetFormRegions());
        }

        public FormRegionCollectionBase GetFormRegions(Microsoft.Office.Interop.Outlook.Inspector inspector, Type type)
        {
            return (FormRegionCollectionBase)Activator.CreateInstance(type, GetFormRegions());
        }
    }
}
