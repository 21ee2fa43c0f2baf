// Stand-in for DevExpress WinForms, built on Windows Forms: the wait form is shown over its form,
// on the same thread, without blocking it.
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        readonly Form parentForm;
        readonly Type waitFormType;
        WaitForm waitForm;

        /// <summary>
        /// The wait form appears and goes at once, with no fading.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            this.waitFormType = waitFormType;
        }

        public int ClosingDelay { get; set; }

        public bool IsSplashFormVisible => waitForm is { IsDisposed: false, Visible: true };

        public void ShowWaitForm()
        {
            waitForm = (WaitForm)Activator.CreateInstance(waitFormType);
            waitForm.StartPosition = FormStartPosition.Manual;
            waitForm.Location = new Point(
                parentForm.Left + (parentForm.Width - waitForm.Width) / 2,
                parentForm.Top + (parentForm.Height - waitForm.Height) / 2);
            waitForm.Show(parentForm);
        }

        public void SetWaitFormCaption(string caption) => waitForm?.SetCaption(caption);

        public void SetWaitFormDescription(string description) => waitForm?.SetDescription(description);

        public void CloseWaitForm()
        {
            waitForm?.Close();
            waitForm = null;
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>
    /// The base of a wait form; the derived form shows the caption and description it is given.
    /// </summary>
    public class WaitForm : XtraForm
    {
        public virtual void SetCaption(string caption) { }

        public virtual void SetDescription(string description) { }
    }
}
