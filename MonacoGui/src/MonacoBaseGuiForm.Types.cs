/*
 * Declares nested types for the Monaco base form: a State record pairing a number with
 * descriptions, and two private callback delegate signatures.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using CommsLibrary;
using DraveLia;
using BaseGui;

namespace MonacoGui
{
	public partial class MonacoBaseGuiForm : BaseGuiForm
	{
		#region states

		protected class State
		{
			public int number;
			public string description;
			public string customerDescription;
			public string customerDescriptionStopping;

			/// <summary>
			/// Sets only number and description; both customer texts stay null until assigned
			/// elsewhere.
			/// </summary>
			public State(int number, string description)
			{
				this.number = number;
				this.description = description;
			}
		}
		#endregion

		private delegate void IntDoubleIntIntDelegate(int id, double value, int param1, int param2);
		private delegate void IntDelegate(int id);
	}
}
