using Microsoft.VisualBasic.Devices;

namespace ColumnKL.My
{
    /// <summary>
    /// The parts of the project's My namespace that the main form calls: the default instance of
    /// the main form, and the computer's file system.
    /// </summary>
    internal static class MyProject
    {
        internal static readonly Computer Computer = new Computer();
        internal static readonly MyForms Forms = new MyForms();

        internal sealed class MyForms
        {
            private global::ColumnKL.ColumnKL m_ColumnKL;

            /// <summary>
            /// The default instance of the main form. A new one is made when none exists yet or
            /// the last one was closed.
            /// </summary>
            public global::ColumnKL.ColumnKL ColumnKL
            {
                get
                {
                    if (this.m_ColumnKL == null || this.m_ColumnKL.IsDisposed)
                    {
                        this.m_ColumnKL = new global::ColumnKL.ColumnKL();
                    }
                    return this.m_ColumnKL;
                }
            }
        }
    }
}
