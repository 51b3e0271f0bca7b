#region Using directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
#endregion

namespace torneTec.SystemDesk.ContainerManager.ContainerApi.Messages
{
	/// <summary>
	/// Base message carrying severity, codes, parameters and the dialog format used when the
	/// message is asked as a question.
	/// </summary>
	public class RawMessage : IRawMessage
	{
		#region Public API
		public DialogFormat DialogFormat
		{
			get
			{
				return dialogFormat;
			}
			set
			{
				dialogFormat = value;
			}
		}
		public int MainModuleNumber
		{
			get
			{
				return mainModuleNumber;
			}
			set
			{
				mainModuleNumber = value;
			}
		}
		public int MessageCode
		{
			get
			{
				return messageCode;
			}
			set
			{
				messageCode = value;
			}
		}
		public string ModuleName
		{
			get
			{
				return moduleName;
			}
			set
			{
				moduleName = value;
			}
		}
		public IList<IParameterListItem> Parameters
		{
			get
			{
				return parameters;
			}
		}
		public Severity Severity
		{
			get
			{
				return severity;
			}
			set
			{
				severity = value;
			}
		}
		public int SubModuleNumber
		{
			get
			{
				return subModuleNumber;
			}
			set
			{
				subModuleNumber = value;
			}
		}
		public IMessageContext Context
		{
			get
			{
				return context;
			}
			set
			{
				context = value;
			}
		}
		/// <summary>
		/// An explicitly set text wins. Otherwise the text is built, for example "E(07)
		/// SomeMessage(a, b)": the first letter of the severity, the code padded to two digits, the
		/// runtime type name, then the parameter values.
		/// </summary>
		public string TlMessageText
		{
			get
			{
				if (string.IsNullOrEmpty(_tlMessageText))
				{
					string result = string.Format("{0}({1:d2}) {2}(", Severity.ToString()[0], MessageCode, this.GetType().Name);
					foreach (IParameterListItem itemIter in Parameters)
					{
						result += itemIter.Value.ToString() + ", ";
					}
					// Drops the trailing ", " after the last parameter.
					return result.Substring(0, result.Length - 2) + ")";
				}

				return _tlMessageText;
			}
			set
			{
				_tlMessageText = value;
			}
		}
		protected RawMessage()
		{
			this.moduleName = "Container API";
			this.mainModuleNumber = 100;
			this.subModuleNumber = 310;
			this.messageCode = -1;
			this.severity = Severity.Error;
			this.dialogFormat = DialogFormat.OK;
		}
		protected RawMessage(Severity severity)
		{
			this.moduleName = "Container API";
			this.mainModuleNumber = 100;
			this.subModuleNumber = 310;
			this.messageCode = -1;
			this.severity = severity;
			this.dialogFormat = DialogFormat.OK;
		}
		public void AddParameter(IParameterListItem parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}

			if (parameters == null)
			{
				parameters = new List<IParameterListItem>();
			}

			parameters.Add(parameter);
		}
		public void AddParameter(string value)
		{
			AddParameter(new ParameterListItem(value));
		}
		/// <summary>
		/// The full path is wrapped in "&lt;url&gt;" markers as the parameter, and the bare file
		/// name is its display name. An empty or null name is recorded as "(null)".
		/// </summary>
		public void AddFileParameter(string fileName)
		{
			if (!string.IsNullOrEmpty(fileName))
			{
				string parameter = "<url>" + fileName + "<url>";
				string name = new FileInfo(fileName).Name;
				if (name == null)
				{
					name = fileName;
				}
				AddParameter(new ParameterListItem(name, parameter));
			}
			else
			{
				AddParameter(new ParameterListItem("(null)"));
			}
		}
		public IRawMessage Submit()
		{
			MessagePool.Submit(this);
			return this;
		}
		/// <summary>
		/// Each format maps to its buttons and to the answer assumed in batch mode. That is the
		/// first button, except for RetryIgnoreAbort, which assumes Abort.
		/// </summary>
		public DialogResultCode Display()
		{
			string header = ModuleName + " Question";
			MessageBoxButtons buttons;
			DialogResultCode actButton;
			switch (DialogFormat)
			{
				case DialogFormat.OK:
					buttons = MessageBoxButtons.OK;
					actButton = DialogResultCode.OK;
					break;
				case DialogFormat.OkCancel:
					buttons = MessageBoxButtons.OKCancel;
					actButton = DialogResultCode.OK;
					break;
				case DialogFormat.RetryCancel:
					buttons = MessageBoxButtons.RetryCancel;
					actButton = DialogResultCode.Retry;
					break;
				case DialogFormat.RetryIgnoreAbort:
					buttons = MessageBoxButtons.AbortRetryIgnore;
					actButton = DialogResultCode.Abort;
					break;
				case DialogFormat.YesNo:
					buttons = MessageBoxButtons.YesNo;
					actButton = DialogResultCode.Yes;
					break;
				case DialogFormat.YesNoCancel:
					buttons = MessageBoxButtons.YesNoCancel;
					actButton = DialogResultCode.Yes;
					break;
				default:
					throw new NotImplementedException("DialogFormat: " + dialogFormat.ToString());
			}

			#region Batch mode - suppresses dialogs
			// In batch mode no dialog is shown and the assumed answer is returned, so unattended
			// runs never block.
			if (MessagePool.BatchMode)
			{
				return actButton;
			}
			#endregion

			// Maps the Windows Forms result onto the API's own result codes so callers do not
			// depend on Windows Forms.
			DialogResult dr = MessageBox.Show(TlMessageText, header, buttons, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
			switch (dr)
			{
				case DialogResult.Abort:
					return DialogResultCode.Abort;
				case DialogResult.Cancel:
					return DialogResultCode.Cancel;
				case DialogResult.Ignore:
					return DialogResultCode.Ignore;
				case DialogResult.No:
					return DialogResultCode.No;
				case DialogResult.None:
					return DialogResultCode.None;
				case DialogResult.OK:
					return DialogResultCode.OK;
				case DialogResult.Retry:
					return DialogResultCode.Retry;
				case DialogResult.Yes:
					return DialogResultCode.Yes;
				default:
					throw new NotImplementedException("DialogResult: " + dr.ToString());
			}
		}
		#endregion

		#region Private data
		private DialogFormat dialogFormat;
		private int mainModuleNumber;
		private int messageCode;
		private string moduleName;
		private List<IParameterListItem> parameters;
		private Severity severity;
		private int subModuleNumber;
		private IMessageContext context;
		private string _tlMessageText;
		#endregion
	}
}
