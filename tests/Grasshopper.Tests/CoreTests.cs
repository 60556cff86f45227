/*
 * Exercises the core services through the static registries. Shin.Initialize,
 * KeyController.Initialize or Program.Start sets up the shared registry, and the later calls in
 * each test read from it. WidgetFactory is found only through its Factory attributes, so the
 * factory tests reach it by managed type and id. The progress tests pump window messages or block
 * until a task's reports and completion arrive, then check its result or rethrown error. The
 * exception handler tests check that a subscriber setting Handled stops the message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Core.Factory.Tasks;
using Dalritia.Core.Forms;
using Dalritia.Core.Services;
using Dalritia.WinForms;
using Grasshopper.Core;
using Grasshopper.Core.ServicesImplementation;
using Xunit;

namespace Grasshopper.Tests
{
    /// <summary>
    /// The managed type that WidgetFactory's attributes name. Each factory call leaves its mark in
    /// Name.
    /// </summary>
    public class Widget
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// Two IFactoryNew entries, one with no id and one with id 7, so both New&lt;Widget&gt;(7, …)
    /// and New&lt;Widget&gt;(null, …) reach this class. New builds its name from
    /// extendedProperties["kind"]: kind "gadget" gives "new gadget".
    /// </summary>
    [Factory(typeof(IFactoryNew), typeof(Widget))]
    [Factory(typeof(IFactoryNew), typeof(Widget), 7)]
    [Factory(typeof(IFactoryEdit), typeof(Widget))]
    [Factory(typeof(IFactoryDelete), typeof(Widget))]
    public class WidgetFactory : IFactoryNew, IFactoryEdit, IFactoryDelete
    {
        public event AddingNewEventHandler AddingNew;

        public bool New(out object obj, IDictionary extendedProperties)
        {
            obj = new Widget { Name = "new " + extendedProperties["kind"] };
            return true;
        }

        public void Edit(object obj, IDictionary extendedProperties)
        {
            ((Widget)obj).Name = "edited";
        }

        public void Delete(object obj, IDictionary extendedProperties)
        {
            ((Widget)obj).Name = "deleted";
        }
    }

    public class CoreTests
    {
        /// <summary>
        /// Records the order of the ISupportInitialize calls, so the registry test can check that
        /// registering a service calls BeginInit before EndInit.
        /// </summary>
        class InitializedService : ICoreService, ISupportInitialize
        {
            public readonly List<string> Calls = new List<string>();
            public void BeginInit() { Calls.Add("BeginInit"); }
            public void EndInit() { Calls.Add("EndInit"); }
        }

        /// <summary>
        /// Makes one report, state "halfway", value 1, total 2, which the tests format as "halfway
        /// 1/2". Its result is "done".
        /// </summary>
        class HalfwayTask : AsyncProgressTask
        {
            public override object DoWork()
            {
                ReportProgress("halfway", 1, 2);
                return "done";
            }
        }

        /// <summary>
        /// Throws from DoWork, so the tests can see the error come back through Completed or
        /// RunTask.
        /// </summary>
        class FailingTask : AsyncProgressTask
        {
            public override object DoWork()
            {
                throw new InvalidOperationException("broken");
            }
        }

        [Fact]
        public void Registry_finds_services_by_interface_and_id_and_initializes_them()
        {
            Shin.Initialize();
            Assert.NotNull(Shin.DialogUI);
            Assert.NotNull(Shin.ExceptionHandler);
            Assert.NotNull(Shin.Factory);
            Assert.NotNull(Shin.Logger);
            // The count is checked right after Initialize, before this test registers its own
            // service.
            Assert.Equal(4, Shin.ServiceProvider.GetServices<ICoreService>().Count);
            Assert.Equal("new gadget", Shin.Factory.New<Widget>(7, new Hashtable { { "kind", "gadget" } }).Name);

            var service = new InitializedService();
            ICoreService registered = null;
            Shin.ServiceProvider.RegisteredService += (sender, e) => registered = e.Service;
            // Registration must run BeginInit and then EndInit, and raise RegisteredService with
            // the very same instance.
            Shin.ServiceProvider.RegisterService(service);
            Assert.Equal(new[] { "BeginInit", "EndInit" }, service.Calls);
            Assert.Same(service, registered);

            Shin.ServiceProvider.RegisterTaggedService("critical", service);
            Assert.Same(service, Shin.ServiceProvider.GetTaggedService<InitializedService>("critical"));
            // Asking for an interface with no registered implementation throws a plain Exception
            // carrying this exact message.
            Assert.Equal("Service 'ISvnTool' implementation not found!", Assert.Throws<Exception>(() => Shin.ServiceProvider.GetService<ISvnTool>()).Message);
        }

        [Fact]
        public void Shin_and_KeyController_answer_the_same_provider_and_main_form_after_start()
        {
            // After Start, both registries must answer with the same provider, factory and main
            // form.
            Program.Start();
            Assert.Same(Shin.ServiceProvider, KeyController.ServiceProvider);
            Assert.Same(Shin.Factory, KeyController.Factory);
            using (var form = new DalritiaForm())
            {
                Shin.MainForm = form;
                Assert.Same(form, KeyController.MainForm);
                Shin.MainForm = null;
            }
        }

        [Fact]
        public void Factory_calls_the_class_that_carries_the_matching_attribute()
        {
            Program.Start();
            var widget = Shin.Factory.New<Widget>(null, new Hashtable { { "kind", "widget" } });
            Assert.Equal("new widget", widget.Name);
            Shin.Factory.Edit(widget, null, new Hashtable());
            Assert.Equal("edited", widget.Name);
            Shin.Factory.Delete(widget, null, new Hashtable());
            Assert.Equal("deleted", widget.Name);
            // Version carries no Factory attribute, so the lookup fails. A null id shows as
            // '<any>' in the message.
            var error = Assert.Throws<Exception>(() => Shin.Factory.New<Version>(null, new Hashtable()));
            Assert.Equal("No 'IFactoryNew' implementation found for managed type 'Version' with id '<any>'", error.Message);
        }

        [Fact]
        public void Progress_task_reports_and_completes_with_its_result_or_error()
        {
            // Started from the window thread's context, as the program starts it, so that its
            // reports come back to this thread and the test ends with no work left behind.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var task = new HalfwayTask();
            var states = new List<string>();
            AsyncCompletedEventArgs completed = null;
            task.Progress += (sender, e) => states.Add(e.State + " " + e.Value + "/" + e.Total);
            task.Completed += (sender, e) => completed = e;
            // Reports are posted back to this thread's context, so messages are pumped here for up
            // to 10 seconds, until both the completion and at least one report have arrived.
            task.Run();
            for (var wait = DateTime.Now.AddSeconds(10); (completed == null || states.Count == 0) && DateTime.Now < wait;)
                Application.DoEvents();
            Assert.Null(completed.Error);
            Assert.Equal("done", task.GetResult<string>());
            Assert.Equal(new[] { "halfway 1/2" }, states);

            var failing = new FailingTask();
            completed = null;
            failing.Completed += (sender, e) => completed = e;
            failing.Run();
            for (var wait = DateTime.Now.AddSeconds(10); completed == null && DateTime.Now < wait;)
                Application.DoEvents();
            Assert.Equal("broken", completed.Error.Message);
        }

        [Fact]
        public void Progress_handler_from_the_factory_runs_a_task_and_closes_when_it_completes()
        {
            Program.Start();
            IProgressHandler handler;
            // The IProgressTask handler the factory gives is a Form. RunTask returns only after
            // the task is done, so its result is readable right after the call.
            Assert.True(Shin.Factory.TryToGetImplementation(typeof(IProgressTask), null, out handler, true));
            var task = new HalfwayTask();
            string shown = null;
            // Records the form's Text and Visible while the task reports. Only the part from '|'
            // on is compared, so the window must be visible during progress and hidden once the
            // task is done.
            task.Progress += (sender, e) => shown = ((Form)handler).Text + "|" + ((Form)handler).Visible;
            handler.RunTask(task);
            Assert.Equal("done", task.GetResult());
            Assert.Equal("|True", shown.Substring(shown.IndexOf('|')));
            Assert.False(((Form)handler).Visible);

            // A CoreProgressHandler made directly passes the task's error on to the caller of
            // RunTask.
            Assert.Equal("broken", Assert.Throws<InvalidOperationException>(() => new CoreProgressHandler().RunTask(new FailingTask())).Message);
        }

        [Fact]
        public void Progress_notifier_runs_work_in_the_background_with_its_progress_and_hands_on_its_error()
        {
            Program.Start();
            // ProgressChanged is reached through the HopperNotifier cast. DoWork's sender is the
            // BackgroundWorker that reports.
            var notifier = Shin.ServiceProvider.GetService<IProgressProvider>().NewInstance;
            var states = new List<object>();
            ((HopperNotifier)notifier).ProgressChanged += (sender, e) => states.Add(e.UserState);
            notifier.DoWork += (sender, e) =>
            {
                ((BackgroundWorker)sender).ReportProgress(50, "halfway");
                throw new InvalidOperationException("broken");
            };
            // RunAsync rethrows the work's exception to its caller, and the "halfway" report has
            // already been delivered by then.
            Assert.Equal("broken", Assert.Throws<InvalidOperationException>(() => notifier.RunAsync(new Hashtable())).Message);
            Assert.Equal(new object[] { "halfway" }, states);
        }

        [Theory]
        [InlineData("Shin")]
        [InlineData("KeyController")]
        public void Exception_handler_shows_the_exception_unless_a_subscriber_handles_it(string registry)
        {
            // Whichever registry is initialized, the handler is read through Shin, so both
            // initializers must install it there.
            if (registry == "Shin") Shin.Initialize(); else KeyController.Initialize();
            var handler = Shin.ExceptionHandler;
            Exception seen = null;
            HandlingExceptionHandler handling = (sender, e) => { seen = e.Exception; e.Handled = true; };
            handler.HandlingException += handling;
            // Dialogs.Answer collects the texts of the message boxes shown during the action. An
            // exception a subscriber handles must show none.
            Assert.Empty(Dialogs.Answer(() => handler.Handle(new InvalidOperationException("first"))));
            Assert.Equal("first", seen.Message);

            handler.HandlingException -= handling;
            // With no subscriber, exactly one box appears. Its text holds the exception's
            // ToString, which starts with the type name and message.
            Assert.Contains("InvalidOperationException: second", Assert.Single(Dialogs.Answer(() => handler.Handle(new InvalidOperationException("second")))));
        }

        [Fact]
        public void EventList_raises_ItemAdded_with_the_item_already_in_the_list()
        {
            var list = new EventList<string>();
            int countSeen = 0;
            // Adding "b" puts it at index 1, so a count of 2 shows the item is already in the list
            // when ItemAdded fires.
            list.ItemAdded += (sender, e) => countSeen = list.IndexOf(e.Item) + 1;
            list.Add("a");
            list.Add("b");
            Assert.Equal(2, countSeen);
        }

        [Fact]
        public void DalritiaForm_opens_with_its_controls_styled()
        {
            // Showing the form and pumping messages must create the handle of a button nested
            // inside a panel.
            using (var form = new DalritiaForm { Controls = { new DalritiaPanel { Controls = { new Button() } } } })
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible);
                // A handle on the inner button shows that the form created its children's controls
                // when it was shown.
                Assert.True(form.Controls[0].Controls[0].IsHandleCreated);
            }
        }
    }
}
