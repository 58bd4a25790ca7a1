/*
 * Tests for main-window behaviour: choosing the picture folder, which target-language boxes each
 * source language allows, and clearing the log. Drop fakes a file drop on the path box by calling
 * the protected OnDragDrop through reflection on the UI thread.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace image_translate.Tests
{
    public class WindowTests
    {
        private static void Drop(App app, string path)
        {
            app.Do(() =>
            {
                TextBox box = app.Get<TextBox>("textBox_path_of_picture");
                // The drop carries a single path in FileDrop format.
                DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { path }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link);
                typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { drop });
            });
        }

        [Fact]
        public void Folder_is_picked_with_the_open_dialog_or_dropped_on_the_path_box()
        {
            using (App app = new App().Open())
            {
                app.WaitStarted();
                string shop = Path.Combine(app.Dir, "shop");
                Directory.CreateDirectory(shop);
                // The folder dialog is expected to open at this folder, so pressing OK returns
                // shop.
                Auto_Translate.path_of_Translate_picture = shop;
                // ClickLater is used because the folder dialog is modal and would block a plain
                // click.
                app.ClickLater("button_open_pic");
                App.Answer(App.Find_form("DialogForm"), DialogResult.OK);
                App.Wait(() => app.Text("textBox_path_of_picture") == shop, "the picked folder");
                // The picked folder is also saved to the INI file.
                Assert.Equal(shop, INIHelper.Read("翻译组件", "路径", ""));

                string dropped = Path.Combine(app.Dir, "dropped");
                Drop(app, dropped);
                // The dropped path is accepted even though it was never created.
                Assert.Equal(dropped, app.Text("textBox_path_of_picture"));
                Drop(app, Path.Combine(app.Dir, "a.png"));
                // A path ending in .png is refused, and the box keeps the earlier folder.
                Assert.Equal(dropped, app.Text("textBox_path_of_picture"));
            }
        }

        [Fact]
        public void Source_language_enables_the_targets_it_allows()
        {
            using (App app = new App().Open())
            {
                app.WaitStarted();
                string[] chinese_only = { "checkBox_vnl", "checkBox_zh_TW", "checkBox_thl", "checkBox_idl", "checkBox_jpl", "checkBox_ko", "checkBox_myl", "checkBox_enl" };
                // With English as the source, only these three boxes and checkBox_zh stay enabled,
                // matching the 4 in the logged message.
                string[] both = { "checkBox_porl", "checkBox_ru", "checkBox_es" };
                app.Do(() => app.Get<RadioButton>("radioButton_en").Checked = true);
                Assert.Contains("英语暂时只支持4种语言", app.Log);
                Assert.All(chinese_only, n => Assert.False(app.Do(() => app.Get<CheckBox>(n).Enabled)));
                Assert.All(both, n => Assert.True(app.Do(() => app.Get<CheckBox>(n).Enabled)));
                Assert.True(app.Do(() => app.Get<CheckBox>("checkBox_zh").Enabled));

                app.Do(() => app.Get<RadioButton>("radioButton_cn").Checked = true);
                Assert.All(chinese_only, n => Assert.True(app.Do(() => app.Get<CheckBox>(n).Enabled)));
                // With Chinese as the source, Chinese cannot also be picked as a target.
                Assert.False(app.Do(() => app.Get<CheckBox>("checkBox_zh").Enabled));
            }
        }

        [Fact]
        public void Clear_empties_the_log()
        {
            using (App app = new App().Open())
            {
                // The wait ensures startup messages are already in the log, so the clear has
                // something to remove.
                app.WaitStarted();
                app.Click("button_clear");
                Assert.Equal("", app.Log);
            }
        }
    }
}
