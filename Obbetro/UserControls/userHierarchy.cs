/*
 * Builds an expanded TreeView of the user hierarchy that GetClientHierarchy returns, and rebuilds
 * it each time Refresh is clicked. GetInstance keeps one control alive and reuses it.
 * LoadHierarchy clears the tree and hands the reply to AddChildren, which walks the JSON
 * recursively and decides at each token whether to add a node or stay at the current level.
 */
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Obbetro.Forms;
using Obbetro.http;

namespace Obbetro.UserControls
{
    /// <summary>
    /// The user hierarchy (GetClientHierarchy) as a tree: an object with a user_id is one node named
    /// by its user_id (and user_type), whose arrays are its children; other values show as
    /// "key: value" nodes.
    /// </summary>
    public class userHierarchy : UserControl
    {
        static userHierarchy _instance;
        readonly primeAPI _httpCalls;
        TreeView tvHierarchy;
        Button btnRefresh;

        userHierarchy(Main main, primeAPI httpCalls)
        {
            _httpCalls = httpCalls;
            Name = "userHierarchy";
            tvHierarchy = new TreeView { Dock = DockStyle.Fill };
            btnRefresh = new Button { Text = "Refresh", Dock = DockStyle.Top };
            Controls.Add(tvHierarchy);
            Controls.Add(btnRefresh);
            btnRefresh.Click += (s, e) => LoadHierarchy();
            LoadHierarchy();
        }

        public static userHierarchy GetInstance(Main main, primeAPI httpCalls)
        {
            // Only a missing or disposed instance is replaced, so while one lives the main and
            // httpCalls passed to later calls are not used.
            if (_instance == null || _instance.IsDisposed) _instance = new userHierarchy(main, httpCalls);
            return _instance;
        }

        void LoadHierarchy()
        {
            // Clearing first makes Refresh replace the tree rather than append to it, and a null
            // reply leaves the tree empty.
            tvHierarchy.Nodes.Clear();
            JToken hierarchy = _httpCalls.GetClientHierarchy();
            if (hierarchy != null) AddChildren(tvHierarchy.Nodes, hierarchy);
            tvHierarchy.ExpandAll();
        }

        static void AddChildren(TreeNodeCollection nodes, JToken token)
        {
            // An array adds no node of its own, so its items sit at the current level and nested
            // arrays flatten into it.
            if (token is JArray)
                foreach (JToken item in token) AddChildren(nodes, item);
            else if (token is JObject && token["user_id"] != null)
            {
                // For example, {user_id: 7, user_type: "A", subs: [...]} becomes the node "7 (A)".
                // Its scalar properties, user_id included, get no child node, and only its arrays
                // and objects recurse under it, with no label for their property names.
                var node = nodes.Add(token["user_id"] + (token["user_type"] != null ? " (" + token["user_type"] + ")" : ""));
                foreach (var p in ((JObject)token).Properties())
                    if (p.Value is JContainer) AddChildren(node.Nodes, p.Value);
            }
            else if (token is JObject)
                foreach (var p in ((JObject)token).Properties())
                    if (p.Value is JContainer) AddChildren(nodes.Add(p.Name).Nodes, p.Value);
                    else nodes.Add(p.Name + ": " + p.Value);
            else nodes.Add(token.ToString());
        }
    }
}
