/*
 * Edits users through a two-column table, _detail, whose Field column is read-only and whose Value
 * column is edited in dgvUserDetail. Choosing a user type fills the role, parent-type and user
 * lists. Choosing a user loads its details as an UpdateUser, while New User shows an empty
 * CreateEntity with the chosen type. ShowFields and ReadFields use reflection to turn a struct's
 * public fields into rows and back. The _creating flag is set together with each ShowFields call
 * and decides which struct Save rebuilds and which request it sends.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Obbetro.Forms;

namespace Obbetro.UserControls
{
    /// <summary>
    /// Manage users: pick a user type, list its users, show a user's details in dgvUserDetail
    /// (field/value rows) and update them, or fill the form for a new user with a role and a
    /// parent and create it. Exchanges are written "NSE:nnfId,NFO:nnfId", products "CNC,MIS".
    /// </summary>
    public class ctlEntityManager : UserControl
    {
        static ctlEntityManager _instance;
        readonly Main _main;
        public DataGridView dgvUserDetail;
        ComboBox cboUserType, cboRole, cboParentType, cboParent;
        ListBox lstUsers;
        Button btnNewUser, btnSave;
        DataTable _detail = new DataTable();
        /// <summary>
        /// True while _detail holds CreateEntity rows. Save relies on it matching the struct last
        /// shown, because ReadFields looks up each Field name on the type it is given.
        /// </summary>
        bool _creating;

        ctlEntityManager(Main main)
        {
            _main = main;
            Name = "ctlEntityManager";
            _detail.Columns.Add("Field").ReadOnly = true;
            _detail.Columns.Add("Value");
            dgvUserDetail = FieldGrid.NewGrid("dgvUserDetail");
            dgvUserDetail.DataSource = _detail;
            dgvUserDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; // Mono sizes displayed cells only once
            cboUserType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            cboRole = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            cboParentType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 110 };
            // This box is not a drop-down list, so a parent id can also be typed in, and Save uses
            // whatever text it holds.
            cboParent = new ComboBox { Width = 110 };
            lstUsers = new ListBox { Dock = DockStyle.Left, Width = 150 };
            btnNewUser = new Button { Text = "New User", AutoSize = true };
            btnSave = new Button { Text = "Save", AutoSize = true };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { Caption("Type"), cboUserType, Caption("Role"), cboRole, Caption("Parent"), cboParentType, cboParent, btnNewUser, btnSave });
            Controls.Add(dgvUserDetail);
            Controls.Add(lstUsers);
            Controls.Add(top);
            // A null result from FetchUserType leaves the type list empty instead of failing the
            // constructor.
            cboUserType.Items.AddRange((_main._httpCalls.FetchUserType() ?? new List<string>()).Cast<object>().ToArray());
            cboUserType.SelectedIndexChanged += cboUserType_SelectedIndexChanged;
            // Choosing a parent type lists the users of that type as candidate parents.
            cboParentType.SelectedIndexChanged += (s, e) => Fill(cboParent, _main._httpCalls.FetchAllUsersMappedWithTheUserType(cboParentType.Text));
            lstUsers.SelectedIndexChanged += lstUsers_SelectedIndexChanged;
            btnNewUser.Click += (s, e) => { _creating = true; ShowFields(new CreateEntity { UserType = cboUserType.Text }); };
            btnSave.Click += btnSave_Click;
        }

        public static ctlEntityManager GetInstance(Main main)
        {
            // A disposed instance is replaced; otherwise every caller gets the same control with
            // its current selections.
            if (_instance == null || _instance.IsDisposed) _instance = new ctlEntityManager(main);
            return _instance;
        }

        static Label Caption(string text) { return new Label { Text = text, AutoSize = true, Margin = new Padding(3, 8, 0, 0) }; }

        static void Fill(ComboBox box, IEnumerable<string> items)
        {
            // The box is cleared first, so a null list leaves it empty instead of keeping the
            // previous entries.
            box.Items.Clear();
            box.Items.AddRange((items ?? new string[0]).Cast<object>().ToArray());
        }

        void cboUserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string type = cboUserType.Text;
            // Only the role names are listed and the dictionary keys are dropped; Save sends the
            // chosen name as RoleName.
            Fill(cboRole, (_main._httpCalls.FetchRolesOnUserType(type) ?? new Dictionary<int, string>()).Values);
            Fill(cboParentType, _main._httpCalls.FetchAllHierarchyType(type));
            lstUsers.Items.Clear();
            lstUsers.Items.AddRange((_main._httpCalls.FetchAllUsersMappedWithTheUserType(type) ?? new List<string>()).Cast<object>().ToArray());
        }

        void lstUsers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing or refilling lstUsers can raise this event with nothing selected, and that
            // case is ignored here.
            if (lstUsers.SelectedItem == null) return;
            UserDetails d = _main._httpCalls.FetchUserDetails(lstUsers.SelectedItem.ToString());
            // Loading an existing user switches Save to the update path.
            _creating = false;
            ShowFields(new UpdateUser
            {
                UserId = d.ClientId, Name = d.Name, BrokerBranchName = d.BrokerBranchName, DOB = d.Dob, PhoneNumber = d.PhoneNumber, EmailId = d.EmailId, PAN = d.PanNumber,
                PermanentAddress = d.PermanentAddress, OfficeAddress = d.OfficeAddress, City = d.City, State = d.State, Gender = d.Sex, BankName = d.BankName,
                BankAccountNumber = d.BankAccountNumber, AccountType = d.BankAccountType, IFSC = d.IfscCode, BankBranchName = d.BankBranchName, UserType = d.UserType,
                Exchanges = (d.ExchangeSubscribed ?? new List<ExchangeSubscribed>()).Select(x => new ExchangeSubscribedCreateUser { Exchange = x.Exchange, nnfId = x.nnfId }).ToList(),
                Products = d.ProductEnabled
            });
        }

        /// <summary>One row per field of the user struct.</summary>
        void ShowFields(object user)
        {
            _detail.Rows.Clear();
            // Only public fields become rows, in the order reflection returns them. Lists become
            // comma-joined text, so two exchanges give "NSE:101,NFO:202", and any other value is
            // stored as it is.
            foreach (var f in user.GetType().GetFields())
            {
                object value = f.GetValue(user);
                if (value is List<ExchangeSubscribedCreateUser>) value = string.Join(",", ((List<ExchangeSubscribedCreateUser>)value).Select(x => x.Exchange + ":" + x.nnfId));
                else if (value is List<string>) value = string.Join(",", (List<string>)value);
                _detail.Rows.Add(f.Name, value);
            }
        }

        T ReadFields<T>() where T : struct
        {
            // The struct is boxed into an object so that FieldInfo.SetValue changes this one boxed
            // copy; setting fields on an unboxed struct value would only change a temporary copy.
            object user = new T();
            foreach (DataRow row in _detail.Rows)
            {
                // The rows must come from ShowFields of the same type T, because a Field name that
                // T lacks gives a null FieldInfo.
                var f = typeof(T).GetField(row["Field"].ToString());
                string text = row["Value"].ToString();
                // The text is split on commas, trimmed, and stripped of empty entries, so "CNC,
                // MIS," gives CNC and MIS.
                var parts = text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()).ToList();
                if (f.FieldType == typeof(List<string>)) f.SetValue(user, parts);
                else if (f.FieldType == typeof(List<ExchangeSubscribedCreateUser>))
                    f.SetValue(user, parts.Select(p => p.Split(':')).Select(p => new ExchangeSubscribedCreateUser { Exchange = p[0], nnfId = p.Length > 1 ? Convert.ToInt64(p[1]) : 0 }).ToList());
                else f.SetValue(user, text);
            }
            return (T)user;
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            // There is nothing to save until a user is loaded or New User is pressed.
            if (_detail.Rows.Count == 0) return;
            // Commits a cell that is still being edited into _detail before it is read back.
            dgvUserDetail.EndEdit();
            if (_creating)
            {
                var entity = ReadFields<CreateEntity>();
                // The role and parent boxes override the table values only when something is
                // chosen in them.
                if (cboRole.Text != "") entity.RoleName = cboRole.Text;
                if (cboParent.Text != "") entity.DealerId = cboParent.Text;
                bool created = _main._httpCalls.CreateUser(entity);
                MessageBox.Show(_main._httpCalls.message, "Manage User");
                // A refused create keeps the lists, so the chosen role and parent stand for the next Save.
                if (created) cboUserType_SelectedIndexChanged(this, EventArgs.Empty);
            }
            else MessageBox.Show(_main._httpCalls.UpdateUserDetail(ReadFields<UpdateUser>()), "Manage User");
        }
    }
}
