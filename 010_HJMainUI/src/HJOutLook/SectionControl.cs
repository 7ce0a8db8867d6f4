/*
 * Provides a user control that holds an OutLookSection and an IOutLookSubject, and raises
 * ControlActiveChanged through hand-written event accessors. The Subject setter and Execute are
 * virtual so subclasses can extend them; Execute does nothing here.
 */
using System.Windows.Forms;
using System.Drawing;

namespace HJMainUI.HJOutLook
{
    public class SectionControl : System.Windows.Forms.UserControl,IOutLookObserver
    {
		private OutLookSection section;

        public OutLookSection Section
		{
			get
			{
				return section;
			}
			set
			{
				section = value;
			}
		}

        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "SectionControl";
        }

        private SectionActivedChangedEventHandler controlActiveChanged;
        
        public event SectionActivedChangedEventHandler ControlActiveChanged
        {
            add
            {
                controlActiveChanged += value;
            }
            remove
            {
                controlActiveChanged -= value;
            }
        }

        private int activeNumber = 0;
        /// <summary>
        /// Handlers get true only on the first call made while at least one handler is attached;
        /// activeNumber is incremented then, so every later call passes false. Calls made with no
        /// handler attached leave the counter at zero.
        /// </summary>
        public void OnControlActiveChanged()
        {
            if (controlActiveChanged != null)
            {
                if (activeNumber == 0)
                {
                    activeNumber++;
                    controlActiveChanged(true);
                }
                else
                {
                    controlActiveChanged(false);
                }
               
            }
        }

        private IOutLookSubject subject;
        public virtual IOutLookSubject Subject
        {
            set
            {
                subject = value;
            }
        }
        public virtual void Execute(string commandArg)
        {
        }
    }

}
