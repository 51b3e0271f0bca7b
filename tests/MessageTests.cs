/*
 * Tests the static message pool. Submitting a StartContextMessage opens a context that holds later
 * messages until Continue returns to an outer one, and counts roll up into outer contexts. The
 * text is shortened to the last messages, and questions get fixed answers in batch mode.
 */
using System;
using torneTec.SystemDesk.ContainerManager.ContainerApi.Messages;
using Xunit;

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Tests
{
    /// <summary>
    /// The message pool: nested contexts, counts, the shortened text, and questions in batch mode.
    /// </summary>
    public class MessageTests : TestBase
    {
        [Fact]
        public void ThePoolCountsNestedMessagesAndShortensItsText()
        {
            // Outer is C1 and Inner is C2, so the six warnings sit at C3. After outer.Continue the
            // error lands at C2 under Outer, which makes 2 contexts + 6 warnings + 1 error = 9
            // messages.
            IMessageContext outer = new StartContextMessage("Outer").Submit();
            IMessageContext inner = new StartContextMessage("Inner").Submit();
            for (int i = 0; i < 6; i++)
            {
                new FileInCatalogNotFoundMessage("/p/f" + i, "source", "/p/c.ctlg").Submit();
            }
            outer.Continue();
            new FileNotFoundMessage("/p/missing").Submit();
            MessagePool.NumOfMessagesToBeDisplayed = 4;
            try
            {
                Assert.Equal(6, outer.NumOfWarnings);
                Assert.True(outer.AnyError);
                Assert.False(inner.AnyError);
                string[] lines = MessagePool.GetMessageText().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                // With a limit of 4, the text keeps the last four messages (f3, f4, f5 and
                // /p/missing) with their context lines, and puts " ..." where f0 to f2 were.
                Assert.Equal(new[] { "9 messages:", "[C1] Outer", "[C2] Inner", " ..." }, new[] { lines[0], lines[1], lines[2], lines[3] });
                Assert.StartsWith("[C3] The file /p/f3 ", lines[4]);
                Assert.StartsWith("[C2] The file /p/missing ", lines[lines.Length - 1]);
            }
            finally
            {
                // The pool is static, so the limit is set back for later tests.
                MessagePool.NumOfMessagesToBeDisplayed = 10;
            }

            Assert.True(MessagePool.RootMessageContext.AnyError);
            MessagePool.Clear();
            Assert.Equal(string.Empty, MessagePool.GetMessageText());
            Assert.False(MessagePool.RootMessageContext.AnyError);
        }

        [Fact]
        public void AQuestionInBatchModeGetsTheAssumedAnswer()
        {
            Assert.Equal(DialogResultCode.Yes, new CatalogFileNotFoundQuestion("/p/a.ctlg", "/p/s.cts").Display());
            Assert.Equal(DialogResultCode.Abort, new FileNotFoundMessage("/p/a") { DialogFormat = DialogFormat.RetryIgnoreAbort }.Display());
        }
    }
}
