/*
 * An action under the controller marked "/" sets ResultText to "Hello " followed by Name, but only
 * when it runs as an Execute action.
 */
using System;
using Welnevik.Web;

namespace Welnevik.Web.Helloworld.Controller
{
	[Controller("/")]
	public class Root
	{
		public class Default : Action
		{
			private string name;
			private string result_text;

			public string Name
			{
				get { return name; }
				set { name = value; }
			}
			public string ResultText
			{
				get { return result_text; }
				set { result_text = value; }
			}

			protected override void OnExecute ()
			{
				// Other action types leave ResultText unchanged, and a null Name gives just "Hello
				// ".
				if (ActionType == ActionType.Execute) {
					ResultText = "Hello " + Name;
				}
			}
		}
	}
}
