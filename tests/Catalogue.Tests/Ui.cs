using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using VelvaVik;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VelvaVik.Tests
{
	/// <summary>
	/// Runs the program's forms on one UI thread, as the program does, and answers its dialogs
	/// step by step from a timer on that thread while they are shown.
	/// </summary>
	public static class Ui
	{
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

		public static readonly string DataFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
			+ "/BRARIMEX Ltd/Harbour Motor Catalogue/Orders.xml";
		public static readonly string ShippedOrders = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Orders.xml");
		public static readonly string Program = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Catalogue.exe");

		static Ui()
		{
			Thread thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		/// <summary>
		/// Runs the action on the UI thread while the steps answer, in turn, each form that they
		/// wait for; fails when a step was never reached.
		/// </summary>
		public static void Run(Action action, params Step[] steps)
		{
			Exception failure = null;
			ManualResetEvent done = new ManualResetEvent(false);
			work.Add(() =>
			{
				int next = 0, answered = 0, answers = steps.Count(n => !n.Never);
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 150;
				timer.Tick += (s, e) =>
				{
					foreach (Step never in steps.Where(n => n.Never))
						foreach (Form unwanted in Application.OpenForms.Cast<Form>().Where(f => f.Visible && never.Matches(f)).ToList())
						{
							if (failure == null) failure = new Exception(never.Name + " came");
							unwanted.DialogResult = DialogResult.Cancel;
						}
					while (next < steps.Length && steps[next].Never)
						next++;
					if (next >= steps.Length)
						return;
					Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && steps[next].Matches(f));
					if (form == null)
						return;
					Step step = steps[next++];
					// Answered from the message loop, so that the timer goes on while the answer
					// waits in a dialog of its own.
					form.BeginInvoke((MethodInvoker)(() =>
					{
						try { step.Answer(form); }
						catch (Exception ex) { if (failure == null) failure = ex; form.DialogResult = DialogResult.Cancel; }
						answered++;
					}));
				};
				timer.Start();
				try
				{
					action();
					DateTime until = DateTime.Now.AddSeconds(20);
					while (answered < answers && DateTime.Now < until)
					{
						Application.DoEvents();
						Thread.Sleep(20);
					}
				}
				catch (Exception ex) { if (failure == null) failure = ex; }
				timer.Dispose();
				if (failure == null && answered < answers)
					failure = new Exception("Not all forms came and were answered: " + string.Join(", ", steps.Where(n => !n.Never).Select(n => n.Name)));
				done.Set();
			});
			done.WaitOne();
			if (failure != null)
				ExceptionDispatchInfo.Capture(failure).Throw();
		}

		public static T Run<T>(Func<T> func, params Step[] steps)
		{
			T result = default(T);
			Run(() => { result = func(); }, steps);
			return result;
		}

		/// <summary>
		/// A catalogue window begun behind the start's expiry check: its Load handler detached,
		/// the shipped customer row loaded and the tree populated as the start does.
		/// </summary>
		public static Catalogue OpenCatalogue()
		{
			return Run(() =>
			{
				Catalogue form = new Catalogue();
				form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "AuthoriseOnLoad");
				Field<CustomerAndOrders>(form, "customerAndOrders1").ReadXml(ShippedOrders);
				Call(form, "PopulateTree", form, EventArgs.Empty);
				return form;
			});
		}

		/// <summary>
		/// Closes every window that a test left open, without the catalogue's closing save.
		/// </summary>
		public static void CloseAll()
		{
			Run(() =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					f.Dispose();
			});
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(o, args);
		}

		public static void Click(object o, string menuOrButton)
		{
			object item = Field<object>(o, menuOrButton);
			if (item is MenuItem)
				((MenuItem)item).PerformClick();
			else
				((Button)item).PerformClick();
		}

		/// <summary>
		/// Points one App.config setting elsewhere for a test; returns the old value.
		/// </summary>
		public static string SetSetting(string key, string value)
		{
			NameValueCollection settings = ConfigurationManager.AppSettings;
			typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
			string old = settings[key];
			settings[key] = value;
			return old;
		}

		/// <summary>
		/// Renders a print document as a preview does and returns the number of pages.
		/// </summary>
		public static int Pages(PrintDocument document)
		{
			PreviewPrintController preview = new PreviewPrintController();
			document.PrintController = preview;
			document.Print();
			return preview.GetPreviewPageInfo().Length;
		}

		public static string MessageText(Form messageBox)
		{
			return Field<string>(messageBox, "msgbox_text");
		}
	}

	/// <summary>
	/// One answer to one form: the form's type name (or "MessageBox") and what to do with it.
	/// </summary>
	public class Step
	{
		public string Name;
		public Action<Form> Answer;
		public bool Never;

		public Step(string name, Action<Form> answer)
		{
			Name = name;
			Answer = answer;
		}

		public bool Matches(Form f)
		{
			return f.GetType().Name == Name || (Name == "MessageBox" && f.GetType().Name == "MessageBoxForm");
		}

		/// <summary>
		/// A form that must not come: the test fails, and the form is cancelled, if it does.
		/// </summary>
		public static Step NotShown(string name)
		{
			Step step = new Step(name, null);
			step.Never = true;
			return step;
		}

		public static Step Reply(string name, DialogResult result)
		{
			return new Step(name, f => f.DialogResult = result);
		}
	}
}
