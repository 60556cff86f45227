/*
 * Tests for application storage, for Windows Forms controls bound to KHandle and ProxyHandle, and
 * for the edit window that Shin.Factory opens for a FormatPattern. Each test first runs
 * Program.Start so the services behind DalritiaFramework and Shin exist. The edit test answers its
 * modal window through Dialogs.Answer, using the steps that Fill builds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalritia.Core;
using Dalritia.Data.Components;
using Dalritia.Framework;
using Dalritia.Framework.Services;
using Dalritia.Framework.ServicesImplementation;
using Grasshopper.Core;
using Grasshopper.Plugin.BasicFormatter.Common;
using Xunit;

namespace Grasshopper.Tests
{
    public class DataTests
    {
        public DataTests()
        {
            Program.Start();
        }

        [Fact]
        public void App_storage_keeps_a_value_under_its_key_across_a_restart()
        {
            // A fresh Guid key has nothing stored under it yet, so the first read gives back the
            // supplied default.
            var key = new AppStorageKey(Guid.NewGuid().ToString());
            Assert.Equal("default", DalritiaFramework.AppStorage.GetValue(key, "default"));
            DalritiaFramework.AppStorage.SetValue(key, new SvnConfiguration { Url = "file:///stored" });
            // A new AppStorage instance and a new key object with only the same Id still find the
            // value, so it outlives the instance that wrote it and is matched by Id.
            Assert.Equal("file:///stored", new AppStorage().GetValue(new AppStorageKey(key.Id), SvnConfiguration.Default).Url);
        }

        [Fact]
        public void Controls_bound_to_handles_show_and_write_back_the_elements()
        {
            var config = new SvnConfiguration { Url = "file:///first" };
            var second = new SvnConfiguration { Url = "file:///second" };
            var khConfig = new KHandle { Type = typeof(SvnConfiguration) };
            var dhConfigs = new ProxyHandle { Type = typeof(SvnConfiguration) };
            var url = new TextBox();
            // With AllowUserToAddRows off, the grid has no empty new-row line, so Rows.Count
            // equals the number of items: 2 after the Add, 1 after the Remove.
            var grid = new DataGridView { AllowUserToAddRows = false, DataSource = dhConfigs };
            // OnPropertyChanged writes the text back to the bound element as it changes, which is
            // why config.Url follows the edit without the box losing focus.
            url.DataBindings.Add(new Binding("Text", khConfig, "Url", true, DataSourceUpdateMode.OnPropertyChanged));
            using (var form = new Form { Controls = { url, grid } })
            {
                khConfig.SetElement(new List<object> { config });
                dhConfigs.SetElement(new List<SvnConfiguration> { config });
                form.Show();
                Assert.Equal("file:///first", url.Text);
                url.Text = "file:///edited";
                Assert.Equal("file:///edited", config.Url);
                // Same, not Equal: the handle's current element is the very object that was set,
                // so edits made through the box reach it.
                Assert.Same(config, khConfig.GetCurrentElement<SvnConfiguration>(form.BindingContext));

                dhConfigs.Add(second);
                Assert.Equal(2, grid.Rows.Count);
                dhConfigs.Remove(config);
                Assert.Equal(new[] { second }, dhConfigs.GetAsIList<SvnConfiguration>());
                Assert.Equal(1, grid.Rows.Count);
            }
        }

        /// <summary>
        /// Builds a dialog answer that types the name and pattern into the edit window's two
        /// fields, then sets its DialogResult, which closes it as OK or Cancel.
        /// </summary>
        static Action<Form> Fill(string name, string pattern, DialogResult result)
        {
            return form =>
            {
                Dialogs.Find(form, "PatternName").Text = name;
                Dialogs.Find(form, "Pattern").Text = pattern;
                Dialogs.Press(form, result);
            };
        }

        [Fact]
        public void EditForm_returns_the_new_object_on_OK_and_restores_an_edit_on_Cancel()
        {
            FormatPattern created = null;
            // The one window seen is the one titled Format pattern, and on OK New returns an
            // object holding what was typed.
            Assert.Equal(new[] { "Format pattern" }, Dialogs.Answer(() => created = Shin.Factory.New<FormatPattern>(null, new Hashtable()), Fill("Dates", "{date}", DialogResult.OK)));
            Assert.Equal("Dates:{date}", created.Name + ":" + created.Pattern);

            Dialogs.Answer(() => created = Shin.Factory.New<FormatPattern>(null, new Hashtable()), Fill("Ignored", "{rev}", DialogResult.Cancel));
            Assert.Null(created);

            var pattern = new FormatPattern { Name = "Before", Pattern = "{msg}" };
            // Cancel on an Edit leaves the object's fields as they were before the window opened,
            // although other text was typed; OK below keeps the typed values.
            Dialogs.Answer(() => Shin.Factory.Edit(pattern, null, new Hashtable()), Fill("After", "{author}", DialogResult.Cancel));
            Assert.Equal("Before:{msg}", pattern.Name + ":" + pattern.Pattern);
            Dialogs.Answer(() => Shin.Factory.Edit(pattern, null, new Hashtable()), Fill("After", "{author}", DialogResult.OK));
            Assert.Equal("After:{author}", pattern.Name + ":" + pattern.Pattern);
        }
    }
}
