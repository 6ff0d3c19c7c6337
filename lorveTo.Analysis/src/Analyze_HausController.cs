/*
 * Loads the listings for one house and builds WinForms tree views from them. SetupHaus fetches the
 * listings into Analyze_HausDB and copies address and locality from the first one into the
 * selection. It then groups them by object type into buy and rent display entries.
 * SetupTreeViewForHausView turns those entries into a HOME root with Mietobjekte and Kaufobjekte
 * branches, one node per type and one leaf per listing. SetupInseratLong and
 * SetupTreeViewForInserateView do the same for a single detailed listing. Children are attached by
 * passing the parent node's Name to TrvAdd, so each parent has to be added before its children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using lorveTo.Analysis;
using lorveTo.Analysis.APPINTERNALDATABASE;
using lorveTo.Analysis.MODEL;

namespace lorveTo.Analysis
{
    public static class Analyze_HausController
    {
        /// <summary>
        /// Selection from the last SetupHaus call; ClearTreeViewForHausView reads its address for
        /// the root label, so SetupHaus must run before any house tree is built.
        /// </summary>
        private static HausAuswahl Haus;
        /// <summary>
        /// Selection from the last SetupInseratLong call, read by RetrievInserat.
        /// </summary>
        private static InseratLongAuswahl InseratLong;

        public static void SetupHaus(HausAuswahl haus)
        {
            // Resetting AnzeigeObjektArten matters because SetupAnzeigeObjektArten only appends,
            // so a second SetupHaus would otherwise repeat every type entry; HausInserats is
            // replaced again by RetriveHaus anyway.
            Analyze_HausDB.HausInserats = new List<Analyze_InseratElement>();
            Analyze_HausDB.AnzeigeObjektArten = new List<AnzeigeHausObjektarten>();
            Haus = haus;
            RetriveHaus();
            // Must follow RetriveHaus, since it groups the HausInserats just loaded.
            SetupAnzeigeObjektArten();
        }

        public static void SetupInseratLong(InseratLongAuswahl inseratLong)
        {
            InseratLong = inseratLong;
            RetrievInserat();
        }

        public static void SetupHausUeberSichtMap(int idHaus)
        {
            Analyze_HausMapDB.HausElementMap = Analyze_Retriever.GetHausElement(idHaus);
        }

        private static void RetriveHaus()
        {
            Analyze_HausDB.HausInserats = Analyze_Retriever.GetHaus(Haus);
            // Address and locality come from the first listing only; with no listings the
            // selection keeps whatever values the caller gave it, and those appear in the root
            // label.
            Analyze_InseratElement haus = Analyze_HausDB.HausInserats.FirstOrDefault();
            if (haus != null)
            {
                Haus.HausAdresse = haus.HausAdresse;
                Haus.HausOrtschaft = haus.Ortschaft;
            }
        }

        public static void RetrievInserat()
        {
            Analyze_HausDB.Inserat = Analyze_Retriever.GetInseratLong(InseratLong);
        }

        /// <summary>
        /// Builds a three-level tree for the single listing in Analyze_HausDB.Inserat: HOME, a node
        /// for its object type, and one leaf, so RetrievInserat must have run first. The tree is
        /// not cleared beforehand, so calling this twice adds a second root.
        /// </summary>
        public static void SetupTreeViewForInserateView(TreeView treeView1)
        {
            AnzeigeHausObjektarten home = new AnzeigeHausObjektarten();
            home.NodeArt = AnzeigeHausNodeArt.home;
            TreeNode treeNodeHome = new TreeNode
            {
                Text = Analyze_HausDB.Inserat.HausAdresse + " in " + Analyze_HausDB.Inserat.Ortschaft,
                Name = "HOME",
                Tag = home
            };
            treeView1.Nodes.Add(treeNodeHome);

            AnzeigeHausObjektarten objektarten = new AnzeigeHausObjektarten();
            objektarten.NodeArt = AnzeigeHausNodeArt.objektart;
            // The type node always shows a count of 1 because this view holds a single listing;
            // its Name is the type text, which the leaf below passes to find its parent.
            TreeNode childArten = new TreeNode
            {
                Text = string.Format("{0} (1)", Analyze_HausDB.Inserat.ObjektArtes),
                Name = Analyze_HausDB.Inserat.ObjektArtes.ToString(),
                Tag = objektarten
            };
            TrvAdd.SearchAndAddTreeViewNode("HOME", childArten, treeView1);

            AnzeigeHausObjektarten inserat = new AnzeigeHausObjektarten();
            inserat.NodeArt = AnzeigeHausNodeArt.inserat;
            // Label example: a listing of type X with Flaeche 85 and InseratNummer 1234 reads "X
            // 85m2 1234".
            TreeNode treeNodeinserat = new TreeNode
            {
                Text = string.Format("{0} {1}m2 {2}", Analyze_HausDB.Inserat.ObjektArtes, Analyze_HausDB.Inserat.Flaeche, Analyze_HausDB.Inserat.InseratNummer),
                Name = "",
                Tag = inserat
            };
            TrvAdd.SearchAndAddTreeViewNode(Analyze_HausDB.Inserat.ObjektArtes.ToString(), treeNodeinserat, treeView1);
        }

        /// <summary>
        /// Rebuilds the house tree from AnzeigeObjektArten, starting from the cleared
        /// HOME/MIETE/KAUFEN frame, so SetupHaus must have filled both the selection and the
        /// display entries.
        /// </summary>
        public static void SetupTreeViewForHausView(TreeView treeView1)
        {
            ClearTreeViewForHausView(treeView1);

            // Entries built by SetupAnzeigeObjektArten carry exactly one of the two flags, so each
            // type entry lands in either the KAUFEN or the MIETE branch.
            foreach (AnzeigeHausObjektarten kaufen in Analyze_HausDB.AnzeigeObjektArten.Where(result => result.Iskaufen).Where(result => result.IsMieten == false))
            {
                // The type node's Name is the object-type text, the key its listing leaves pass to
                // TrvAdd; a type found among both buy and rent listings yields one such node in
                // each branch.
                TreeNode childArtenKaufen = new TreeNode
                {
                    Text = string.Format("{0} ({1})", kaufen.Objektart, kaufen.Count),
                    Name = kaufen.Objektart,
                    Tag = kaufen,
                };
                TrvAdd.SearchAndAddTreeViewNode("KAUFEN", childArtenKaufen, treeView1);

                foreach (AnzeigeHausObjektarten inseratVonArt in kaufen.inserate)
                {
                    TreeNode treeNode = new TreeNode
                    {
                        Text = string.Format("{0} {1}m2 {2}", inseratVonArt.objektArt, inseratVonArt.flaeche, inseratVonArt.InseratNummer),
                        Name = inseratVonArt.InseratNummer.ToString(),
                        Tag = inseratVonArt
                    };
                    TrvAdd.SearchAndAddTreeViewNode(kaufen.Objektart, treeNode, treeView1);
                }
            }
            foreach (AnzeigeHausObjektarten mieten in Analyze_HausDB.AnzeigeObjektArten.Where(result => result.IsMieten).Where(result => result.Iskaufen == false))
            {
                TreeNode childArtenMieten = new TreeNode
                {
                    Text = string.Format("{0} ({1})", mieten.Objektart, mieten.Count),
                    Name = mieten.Objektart,
                    Tag = mieten
                };
                TrvAdd.SearchAndAddTreeViewNode("MIETE", childArtenMieten, treeView1);
                foreach (AnzeigeHausObjektarten inseratVonArt in mieten.inserate)
                {
                    TreeNode treeNode = new TreeNode
                    {
                        Text = string.Format("{0} {1}m2 {2}", inseratVonArt.objektArt, inseratVonArt.flaeche, inseratVonArt.InseratNummer),
                        Name = inseratVonArt.InseratNummer.ToString(),
                        Tag = inseratVonArt
                    };
                    TrvAdd.SearchAndAddTreeViewNode(mieten.Objektart, treeNode, treeView1);
                }
            }
        }

        /// <summary>
        /// Clears the tree and lays down the fixed frame: the HOME root labelled with the house
        /// address and locality, and its MIETE and KAUFEN children, whose Names are the keys the
        /// type nodes attach to.
        /// </summary>
        private static void ClearTreeViewForHausView(TreeView treeView1)
        {
            treeView1.Nodes.Clear();
            AnzeigeHausObjektarten home = new AnzeigeHausObjektarten();
            home.NodeArt = AnzeigeHausNodeArt.home;
            TreeNode treeNodeHome = new TreeNode
            {
                Text = Haus.HausAdresse + " in " + Haus.HausOrtschaft,
                Name = "HOME",
                Tag = home
            };
            treeView1.Nodes.Add(treeNodeHome);

            AnzeigeHausObjektarten miete = new AnzeigeHausObjektarten();
            miete.NodeArt = AnzeigeHausNodeArt.miete;
            TreeNode childTreeNodeMiete = new TreeNode
            {
                Text = "Mietobjekte",
                Name = "MIETE",
                Tag = miete
            };
            TrvAdd.SearchAndAddTreeViewNode("HOME", childTreeNodeMiete, treeView1);

            AnzeigeHausObjektarten kaufen = new AnzeigeHausObjektarten();
            kaufen.NodeArt = AnzeigeHausNodeArt.kaufen;
            TreeNode childTreeNodeKauf = new TreeNode
            {
                Text = "Kaufobjekte",
                Name = "KAUFEN",
                Tag = kaufen
            };
            TrvAdd.SearchAndAddTreeViewNode("HOME", childTreeNodeKauf, treeView1);
        }

        /// <summary>
        /// Turns HausInserats into display entries, first for buy listings and then for rent
        /// listings. Each object type gets one entry with its count, holding one leaf entry per
        /// listing of that type. Example: buy listings of types A, A and B give entries A (2) and B
        /// (1), with two leaves and one leaf.
        /// </summary>
        private static void SetupAnzeigeObjektArten()
        {
            // A listing with both IsKaufen and IsMiete set is counted in this loop and again in
            // the rent loop below.
            foreach (var objektarten in Analyze_HausDB.HausInserats.Where(result => result.IsKaufen).GroupBy(result => result.ObjektArtes).Select(objektArten => new { Count = objektArten.Count(), Key = objektArten.Key }))
            {
                AnzeigeHausObjektarten hausObjektarten = new AnzeigeHausObjektarten();
                hausObjektarten.NodeArt = AnzeigeHausNodeArt.objektart;
                hausObjektarten.Objektart = objektarten.Key.ToString();
                hausObjektarten.Count = objektarten.Count;
                hausObjektarten.objektArt = objektarten.Key;
                hausObjektarten.Iskaufen = true;
                hausObjektarten.IsMieten = false;
                var art = objektarten.Key;
                // Re-queries HausInserats with the group's type instead of using the group's
                // members; the query is lazy and runs once in the loop below.
                IEnumerable<Analyze_InseratElement> inserats = Analyze_HausDB.HausInserats.Where(result => result.ObjektArtes == art).Where(result => result.IsKaufen);
                List<AnzeigeHausObjektarten> anzeigeInserate = new List<AnzeigeHausObjektarten>();
                foreach (Analyze_InseratElement inserat in inserats)
                {
                    AnzeigeHausObjektarten anzeigeInserat = new AnzeigeHausObjektarten();
                    anzeigeInserat.NodeArt = AnzeigeHausNodeArt.inserat;
                    anzeigeInserat.InseratNummer = inserat.InseratNummer;
                    anzeigeInserat.objektArt = inserat.ObjektArtes;
                    anzeigeInserat.flaeche = inserat.Flaeche;
                    anzeigeInserate.Add(anzeigeInserat);
                }
                hausObjektarten.inserate = anzeigeInserate;
                Analyze_HausDB.AnzeigeObjektArten.Add(hausObjektarten);
            }
            // Same as the buy loop but filtered on IsMiete, with the flags reversed so these
            // entries go under MIETE.
            foreach (var objektarten in Analyze_HausDB.HausInserats.Where(result => result.IsMiete).GroupBy(result => result.ObjektArtes).Select(objektArten => new { Count = objektArten.Count(), Key = objektArten.Key }))
            {
                AnzeigeHausObjektarten hausObjektarten = new AnzeigeHausObjektarten();
                hausObjektarten.NodeArt = AnzeigeHausNodeArt.objektart;
                hausObjektarten.Objektart = objektarten.Key.ToString();
                hausObjektarten.Count = objektarten.Count;
                hausObjektarten.objektArt = objektarten.Key;
                hausObjektarten.Iskaufen = false;
                hausObjektarten.IsMieten = true;
                var art = objektarten.Key;
                IEnumerable<Analyze_InseratElement> inserats = Analyze_HausDB.HausInserats.Where(result => result.ObjektArtes == art).Where(result => result.IsMiete);
                List<AnzeigeHausObjektarten> anzeigeInserate = new List<AnzeigeHausObjektarten>();
                foreach (Analyze_InseratElement inserat in inserats)
                {
                    AnzeigeHausObjektarten anzeigeInserat = new AnzeigeHausObjektarten();
                    anzeigeInserat.NodeArt = AnzeigeHausNodeArt.inserat;
                    anzeigeInserat.InseratNummer = inserat.InseratNummer;
                    anzeigeInserat.objektArt = inserat.ObjektArtes;
                    anzeigeInserat.flaeche = inserat.Flaeche;
                    anzeigeInserate.Add(anzeigeInserat);
                }
                hausObjektarten.inserate = anzeigeInserate;
                Analyze_HausDB.AnzeigeObjektArten.Add(hausObjektarten);
            }
        }
    }
}
