using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VALMEMEX;
using Xunit;

// the forms share static state, so the tests run one after another
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the calendar as Main does and answers the modal boxes the code under test opens.
/// </summary>
internal static class Ui
{
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
	static Exception failure;
	internal static readonly string AppDir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

	internal static VALMEMEXCalendar Start()
	{
		Fresh();
		VALMEMEXCalendar cal = new VALMEMEXCalendar();
		// The splash runs on a thread of its own and its timer ticks only while this thread waits
		// for input, so it is closed here as its timer would close it, before this thread draws.
		DateTime end = DateTime.Now.AddSeconds(5);
		Splash splash = null;
		while (splash == null && DateTime.Now < end)
		{
			Thread.Sleep(50);
			splash = Application.OpenForms.OfType<Splash>().FirstOrDefault(s => s.Visible);
		}
		if (splash != null)
		{
			Thread.Sleep(200);
			splash.CloseForm();
			Get<Thread>(splash, "ms_oThread").Join(5000);
		}
		cal.Show();
		return cal;
	}

	/// <summary>What a new process starts with.</summary>
	internal static void Fresh()
	{
		VALMEMEXCalendar.GLOB_AppDir = AppDir;
		VALMEMEXCalendar.GLOB_iActivity = 0;
	}

	/// <summary>Start, then the plan's year as a loaded file sets it.</summary>
	internal static VALMEMEXCalendar Start(int year)
	{
		VALMEMEXCalendar cal = Start();
		Call(cal, "SetVariable", "year", year);
		return cal;
	}

	internal static object Call(object target, string name, params object[] args)
	{
		Type type = target as Type ?? target.GetType();
		MethodInfo m = type.GetMethod(name, All, Type.DefaultBinder, args.Select(a => a.GetType()).ToArray(), null);
		object result;
		try
		{
			result = m.Invoke(target is Type ? null : target, args);
		}
		catch (TargetInvocationException e)
		{
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			throw;
		}
		// a step that failed inside a modal loop fails the test here
		Exception failed = failure;
		failure = null;
		if (failed != null)
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failed).Throw();
		return result;
	}

	internal static T Get<T>(object target, string name)
	{
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, All);
			if (f != null)
				return (T)f.GetValue(target);
		}
		throw new MissingFieldException(name);
	}

	internal static void Click(object form, string handler, object sender)
	{
		Call(form, handler, sender, EventArgs.Empty);
	}

	internal static void Mouse(object form, string handler, object sender, MouseButtons button)
	{
		Call(form, handler, sender, new MouseEventArgs(button, 1, 1, 1, 0));
	}

	internal static string Status(object form)
	{
		return Get<Label>(form, "lblStatus").Text;
	}

	/// <summary>
	/// The activity name labels of a list: a name that fits shows whole, a longer one is cut to
	/// fit its column.
	/// </summary>
	internal static void NamesFit(Form form, string column, string whole, int cut, string name)
	{
		Label[] names = Get<Label[]>(form, "TextLabel");
		int width = Get<Label>(form, column).Width;
		Assert.Equal(whole, names[0].Text);
		Assert.InRange(names[0].Width, names[0].PreferredWidth, width);
		Assert.StartsWith(names[cut].Text, name);
		Assert.InRange(names[cut].Text.Length, 1, name.Length - 1);
		Assert.InRange(names[cut].Width, 1, width);
	}

	/// <summary>
	/// A step waits for an open form that find accepts and then acts on it.
	/// </summary>
	internal class Step
	{
		internal Func<Form, bool> Find;
		internal Action<Form> Act;
	}

	internal static Step On<T>(Action<T> act) where T : Form
	{
		return new Step { Find = f => f is T && f.Visible, Act = f => act((T)f) };
	}

	/// <summary>Presses the button of that text on the open message box.</summary>
	internal static Step Press(string text)
	{
		return new Step
		{
			Find = f => f.GetType().Name == "MessageBoxForm" && f.Visible,
			Act = f => f.Controls.OfType<Button>().First(b => b.Text == text).PerformClick()
		};
	}

	/// <summary>Types the path into the open file dialog and presses its button.</summary>
	internal static Step FileDialog(string path, string button)
	{
		return new Step
		{
			Find = f => f.GetType().Name == "DialogForm" && f.Visible,
			Act = f =>
			{
				f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
				f.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
			}
		};
	}

	/// <summary>Clicks the item of the menu that a calendar field shows, then closes the menu.</summary>
	internal static Step Menu(Label field, string item)
	{
		return new Step
		{
			Find = f => field.ContextMenu != null,
			Act = f =>
			{
				ContextMenu menu = field.ContextMenu;
				menu.MenuItems.Cast<MenuItem>().First(m => m.Text == item).PerformClick();
				object tracker = typeof(Menu).GetProperty("Tracker", All).GetValue(menu, null);
				tracker.GetType().GetMethod("Deactivate", All, null, Type.EmptyTypes, null).Invoke(tracker, null);
			}
		};
	}

	/// <summary>
	/// Runs the steps in turn on the anchor's thread while the code under test waits in a modal
	/// loop. Call it before the code that opens the first box. A step that fails closes its box.
	/// </summary>
	internal static void Answer(Control anchor, params Step[] steps)
	{
		IntPtr handle = anchor.Handle;
		int next = 0;
		Thread poster = new Thread(() =>
		{
			DateTime end = DateTime.Now.AddSeconds(30);
			while (next < steps.Length && DateTime.Now < end)
			{
				Thread.Sleep(150);
				if (anchor.IsDisposed)
					return;
				anchor.BeginInvoke((MethodInvoker)(() =>
				{
					if (next >= steps.Length)
						return;
					Step step = steps[next];
					Form found = Application.OpenForms.Cast<Form>().FirstOrDefault(step.Find);
					if (found != null)
					{
						next++;
						try
						{
							step.Act(found);
						}
						catch (Exception e)
						{
							failure = failure ?? e;
							found.Close();
						}
					}
				}));
			}
		});
		poster.IsBackground = true;
		poster.Start();
	}
}
