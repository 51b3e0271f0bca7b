/*
 * Keeps a global tree of messages under a fixed root context, with a current context that decides
 * where newly submitted messages are attached. Submitting a context makes it current, so later
 * messages nest under it until some context calls Continue or the pool is cleared. A change
 * counter is bumped on every submit and clear, which lets contexts reuse cached counts.
 * GetMessageText prunes empty contexts and flattens the tree into wrapped lines, eliding the
 * middle when there are many messages. DisplayAll shows that text in a message box.
 */
#region Using directives
using System;
using System.Windows.Forms;

#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
	public static class MessagePool
	{
		#region Public API
		public static bool BatchMode
		{
			get
			{
				return _batchMode;
			}
			set
			{
				_batchMode = value;
			}
		}
		public static IMessageContext RootMessageContext
		{
			get
			{
				return _rootMessageContext;
			}
		}
		/// <summary>
		/// Falls back to the root when unset, for example after Clear.
		/// </summary>
		public static IMessageContext CurrentContext
		{
			get
			{
				if (_currentContext == null)
				{
					_currentContext = RootMessageContext;
				}

				return _currentContext;
			}
			set
			{
				_currentContext = value;
			}
		}
		public static int NumOfMessagesToBeDisplayed
		{
			get
			{
				return _numOfMessagesToBeDisplayed;
			}
			set
			{
				_numOfMessagesToBeDisplayed = value;
			}
		}
		/// <summary>
		/// Increments on every Submit and Clear regardless of severity, so it acts as a change
		/// stamp rather than a true count.
		/// </summary>
		public static ulong NumOfWarningsAndErrors
		{
			get
			{
				return _numOfWarningsAndErrors;
			}
		}

		/// <summary>
		/// Counts Context links until one is null; a message whose context's context is null gets
		/// level 2.
		/// </summary>
		public static int GetContextLevel(IRawMessage message)
		{
			int result = 0;
			while (message.Context != null)
			{
				++result;
				message = message.Context;
			}

			return result;
		}

		/// <summary>
		/// The counter is bumped first so that any cached counts become stale.
		/// </summary>
		public static void Submit(IRawMessage message)
		{
			_numOfWarningsAndErrors++;

			message.Context = CurrentContext;
			if (CurrentContext == null)
			{
				RootMessageContext.Children.Add(message);
			}
			else
			{
				CurrentContext.Children.Add(message);
			}

			if (message is IMessageContext)
			{
				CurrentContext = message as IMessageContext;
			}
		}
		public static void Clear()
		{
			_numOfWarningsAndErrors++;
			CurrentContext = null;
			RootMessageContext.Children.Clear();
		}
		public static void DisplayAll()
		{
			string messageText = GetMessageText();
			if (!string.IsNullOrEmpty(messageText))
			{
				MessageBox.Show(messageText, "Container API Messages");
			}
		}
		public static string GetMessageText()
		{
			if (RootMessageContext.Children.Count == 0)
			{
				return string.Empty;
			}

			RootMessageContext.RemoveEmptyMessageContexts();

			int messageCounter = 0;
			bool isPrintInProgress = false;
			// Minus one because NumOfMessages also counts the root itself.
			int numOfMessages = RootMessageContext.NumOfMessages - 1;
			string result = numOfMessages.ToString() + " messages:" + System.Environment.NewLine + System.Environment.NewLine;
			foreach (IRawMessage message in RootMessageContext.AllChildren)
			{
				// With the default of 10 and 20 messages, messages 1 to 5 and 14 to 20 are
				// printed, and a single " ..." line stands in for 6 to 13.
				if (++messageCounter <= NumOfMessagesToBeDisplayed / 2
					|| messageCounter >= numOfMessages - NumOfMessagesToBeDisplayed / 2 - 1)
				{
					string line = "[C" + GetContextLevel(message) + "] " + message.TlMessageText;
					result += TextWrap(line, /*MaxMessageLength*/70, "");
				}
				else
				{
					if (!isPrintInProgress)
					{
						isPrintInProgress = true;
						result += " ..." + System.Environment.NewLine;
					}
				}
			}
			return result;
		}
		#endregion

		private static bool _batchMode;
		private static IMessageContext _currentContext;
		private static IMessageContext _rootMessageContext = new StartContextMessage("Root Message");
		private static int _numOfMessagesToBeDisplayed = 10;
		private static ulong _numOfWarningsAndErrors = 0;

		/// <summary>
		/// Breaks text into chunks that fit lineLength including the newline, cutting at an
		/// existing newline if one falls within the limit. Continuation lines are indented by
		/// indent plus 27 spaces. With width 70, an empty indent and a two-character newline, a
		/// 100-character line becomes 68 characters followed by the remaining 32, which fit the 41
		/// left for continuation lines.
		/// </summary>
		private static string TextWrap(string text, int lineLength, string indent)
		{
			string result = string.Empty;

			string indentLocal = indent;
			while (!string.IsNullOrEmpty(text))
			{
				int length = lineLength - indentLocal.Length - System.Environment.NewLine.Length;
				int endOfLine = text.IndexOf(System.Environment.NewLine);
				if (endOfLine >= 0 && endOfLine <= length)
				{
					result += indentLocal + text.Substring(0, endOfLine + System.Environment.NewLine.Length);
					text = text.Substring(endOfLine + System.Environment.NewLine.Length);
				}
				else if (text.Length >= length)
				{
					result += indentLocal + text.Substring(0, length) + System.Environment.NewLine;
					text = text.Substring(length);
				}
				else
				{
					result += indentLocal + text + System.Environment.NewLine;
					text = string.Empty;
				}
				indentLocal = indent + "                           ";
			}
			return result;
		}

	}
}
