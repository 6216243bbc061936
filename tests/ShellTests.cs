/*
 * Checks that signing in fills the session globals, and that every function Shell.Function.Load
 * returns creates and shows a form of its declared class and category.
 */
using Sylelin.UI;
using Xunit;

namespace Disposal.Tests
{
    public class ShellTests
    {
        [Fact]
        public void SignInFillsTheSessionAndRefusesAnUnknownUser()
        {
            Ui.Run(delegate
            {
                Assert.True(Shell.Program.SignIn("lisi"));
                Assert.Equal("3", AppGlobalVariable.g_UserID);
                Assert.Equal("李四", AppGlobalVariable.g_UserName);
                Assert.Equal("G20020001", AppGlobalVariable.g_UserDeptNo);
                Assert.Equal("示范公司", AppGlobalVariable.g_UserCorpName);
                // An unknown user is refused, and g_UserID still holds the previous sign-in.
                Assert.False(Shell.Program.SignIn("nobody"));
                Assert.Equal("3", AppGlobalVariable.g_UserID);
            });
        }

        [Fact]
        public void EveryFunctionOpensItsFormUnderItsCategory()
        {
            Ui.Run(delegate
            {
                foreach (Shell.Function f in Shell.Function.Load())
                    using (System.Windows.Forms.Form form = f.CreateForm())
                    {
                        Assert.Equal(f.Class, form.GetType().Name);
                        form.Show();
                        // The category is read only after Show, which raises the form's Load
                        // event.
                        Assert.Equal(f.Cate, ((Sylelin.UI.Base.DictBase)form).FunctionCate.ToString());
                    }
            });
        }
    }
}
