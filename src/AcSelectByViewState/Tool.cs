/*
 * Implements the interactive command. It asks the user to pick block references until one belongs
 * to a dynamic block whose definition holds a visibility parameter, and it collects that
 * parameter's state names and every reference to the block, including references to its anonymous
 * variants. The user then chooses one state, the references in the current space are grouped by
 * their current state, and those in the chosen group become the editor's implied selection. All
 * database reads happen inside one transaction, which is committed only when the method reaches
 * its end.
 */
using System;
using System.Data;
using System.Data.SqlClient;


using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ExtensionLoader;

using AcExtensions;
using AcObjectExtensions;


using acMain;
using Autodesk.AutoCAD.Colors;
using System.Drawing.Imaging;

using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Internal.DatabaseServices;

namespace AcSelectByViewState
{
    class Tool : acMain.acMain
    {
        internal static Properties.Settings _Settings = null;

        /// <summary>
        /// The two bool arguments are not read. _myInit runs first, and the database then comes
        /// from ToolMain.mInitialize._db.
        /// </summary>
        public static void RunTool(bool _ExportToAutoCAD, bool _Batch)
        {
            _Settings = Properties.Settings.Default;
            _myInit();
            Tool.RunTool(ToolMain.mInitialize._db); 
        }

        public static void RunTool(Autodesk.AutoCAD.DatabaseServices.Database _db)
        {
            _Settings = Properties.Settings.Default;

            // A cancelled prompt returns early, which disposes the transaction without committing
            // it.
            using (Transaction _tr = _db.TransactionManager.StartTransaction())
            {
                String _blkName = "";
                ViewStateBlocksInfo info = null;
                // Repeats the pick until a suitable block is found. Any prompt status other than
                // OK leaves the method.
                while (_blkName == "")
                {
                    PromptEntityResult _BlkRefSel = ToolMain.mInitialize._ed.dtEntsel("\nWählen Sie eine Blockreferenz mit Sichtbarkeitsstatus: ", typeof(BlockReference)); 
                    if (_BlkRefSel.Status != PromptStatus.OK) return;
                    BlockReference _blkRef = (BlockReference)_tr.GetObject(_BlkRefSel.ObjectId, OpenMode.ForRead);
                    String _bName = _blkRef.dtGetName(_tr);
                    _blkRef.Close();
                    BlockTableRecord _bTblRec = (BlockTableRecord)_tr.GetObject(_db.dtGetBlockTableRecordId(_tr, _bName), OpenMode.ForRead);
                    if (_bTblRec.IsDynamicBlock)
                    {
                        // The visibility parameter is stored in the definition's extension
                        // dictionary under ACAD_ENHANCEDBLOCK. The key is compared after ToUpper,
                        // so any letter case matches.
                        ObjectId _extDicID = _bTblRec.ExtensionDictionary;
                        DBObject _exObj = _tr.GetObject(_extDicID, OpenMode.ForRead);
                        DBDictionary _d = (DBDictionary)_exObj;
                        List<String> _keys = _d.dtGetKeys();
                        Boolean _found = false;
                        foreach (String _k in _keys)
                        {
                            if (_k.ToUpper() == "ACAD_ENHANCEDBLOCK")
                            {
                                DBObject _dBB = _tr.GetObject(_d.GetAt(_k), OpenMode.ForRead);
                                if (_dBB.GetType() == typeof(EvalGraph))
                                {
                                    EvalGraph _graph = (EvalGraph)_dBB;
                                    // Walks the evaluation graph node by node and stops at the
                                    // first node whose runtime class name is
                                    // AcDbBlockVisibilityParameter, again compared in upper case.
                                    foreach (int _nodeId in _graph.GetAllNodes())
                                    {
                                        DBObject _oGNode = _graph.GetNode((uint)_nodeId, OpenMode.ForRead, _tr);
                                        if ("AcDbBlockVisibilityParameter".ToUpper() == _oGNode.GetRXClass().Name.ToUpper())
                                        {
                                            Block1PointParameter _1PPPars = (Block1PointParameter)_oGNode;
                                            List<String> _viewStates = new List<string>();
                                            String _visName = "";
                                            // If there are several property descriptors, the
                                            // states of all of them are appended, but _visName
                                            // keeps only the last descriptor's name.
                                            foreach (BlockParameterPropertyDescriptor _blkParamPropDesc in _1PPPars.PropertyDescription)
                                            {
                                                _visName = _blkParamPropDesc.Name;
                                                for (int i = 0; i < _blkParamPropDesc.ValueSetValues.Length; i++)
                                                {
                                                    _viewStates.Add((String)_blkParamPropDesc.ValueSetValues.GetValue(i));
                                                }
                                            }
                                            // References whose dynamic properties differ from the
                                            // default point to anonymous definitions derived from
                                            // this block. Their references are added here, or they
                                            // would never be grouped.
                                            ObjectIdCollection _refIds = _bTblRec.GetBlockReferenceIds(true, true);
                                            foreach (ObjectId _aBlkIds in _bTblRec.GetAnonymousBlockIds())
                                            {
                                                BlockTableRecord _bTblRecAnonym = (BlockTableRecord)_tr.GetObject(_aBlkIds, OpenMode.ForRead);
                                                foreach (ObjectId _id in _bTblRecAnonym.GetBlockReferenceIds(true,true))
                                                {
                                                    _refIds.Add(_id);
                                                }
                                                _bTblRecAnonym.Close();
                                            }
                                            info = new ViewStateBlocksInfo(_bTblRec.Name, _viewStates, _refIds, _visName);
                                            _found = true;
                                        }
                                        _oGNode.Close();
                                        if (_found) break;
                                    }
                                }
                                _dBB.Close();
                            }
                            if (_found) break;
                        }
                        _exObj.Close();
                        // _blkName stays empty when no visibility parameter was found, so the
                        // outer loop prompts again.
                        if (_found) _blkName = _bName;
                    }
                    _bTblRec.Close();
                }

                // The collected state names are offered as keywords. A None status is also
                // accepted, and in that case StringResult is used as returned.
                PromptResult _selStateRes = ToolMain.mInitialize._ed.dtGetKeyword(info.ViewStates, "\nWählen Sie den Status, dessen Elemente selektiert werden sollen: ");
                if (_selStateRes.Status != PromptStatus.OK && _selStateRes.Status != PromptStatus.None) return;
                String _selState = _selStateRes.StringResult;

                // Only references owned by the current space are grouped, and the groups are keyed
                // by the upper-cased state value.
                Dictionary<String, ObjectIdCollection> refByViewState = info.OrderRefsByViewState(_tr,_db.CurrentSpaceId);

                // Both the key and the chosen state are upper-cased. For example, choosing "Open"
                // matches references whose state is stored as "OPEN" or "open". With no match, a
                // message is written and the current selection is left unchanged.
                if (refByViewState.ContainsKey(_selState.ToUpper()))
                    ToolMain.mInitialize._ed.SetImpliedSelection(refByViewState[_selState.ToUpper()].dtToList().ToArray());
                else
                ToolMain.mInitialize._ed.WriteMessage("\nKeine Blockreferenzen mit Sichtbarkeit: \"" + _selState.ToUpper() + "\" gefunden.");

                _tr.Commit();
            }

        }
    }
}
