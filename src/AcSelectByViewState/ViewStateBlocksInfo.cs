/*
 * Holds one dynamic block's name, its visibility state names, the ids of its references and the
 * name of its visibility property. OrderRefsByViewState turns these into groups of reference ids
 * keyed by each reference's current visibility value. Tool.RunTool fills it through the
 * four-argument constructor and then calls OrderRefsByViewState within the same transaction.
 */
using System;
using System.Data.SqlClient;


using System.Collections.Generic;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.ExtensionLoader;

using System.Drawing.Imaging;

using Acad = Autodesk.AutoCAD.ApplicationServices.Application;

using AcExtensions;
using AcObjectExtensions;

namespace AcSelectByViewState
{
    internal class ViewStateBlocksInfo
    {
        private ObjectIdCollection _BlockReferencies;
        private List<String> _ViewStates;
        private String _Name;
        /// <summary>
        /// Has no property, so only the four-argument constructor sets it. OrderRefsByViewState
        /// matches dynamic property names against it.
        /// </summary>
        private String _VisibilityName;

        public ObjectIdCollection BlockReferencies
        {
            get { return _BlockReferencies; }
            set { _BlockReferencies = value; }
        }

        public List<String> ViewStates
        {
            get { return _ViewStates; }
            set { _ViewStates = value; }
        }

        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public ViewStateBlocksInfo()
        {

        }
        public ViewStateBlocksInfo(String _n, List<String> _vs, ObjectIdCollection _refIds, String _visName)
        {
            _Name = _n;
            _VisibilityName = _visName;
            _BlockReferencies = _refIds;
            _ViewStates = _vs;
        }

        /// <summary>
        /// Keeps only ids that open as exactly a BlockReference, belong to a dynamic block and are
        /// owned by the passed space. For each of these it takes the value of the matching
        /// visibility property. The keys are upper-cased values, and an empty dictionary means no
        /// reference qualified.
        /// </summary>
        public Dictionary<String, ObjectIdCollection> OrderRefsByViewState(Transaction _tr, ObjectId _CurrentSpaceId)
        {
            Dictionary<String, ObjectIdCollection> _dDBVsRefIds = new Dictionary<String, ObjectIdCollection>(); 
            foreach (ObjectId _id in _BlockReferencies)
            {
                DBObject _dD = _tr.GetObject(_id, OpenMode.ForRead);
                // The exact type comparison skips any object whose runtime type is a subclass of
                // BlockReference.
                if (_dD.GetType() == typeof(BlockReference))
                {
                    if (((BlockReference)_dD).IsDynamicBlock)
                    {
                        // References nested inside other block definitions also fail this test,
                        // because their owner is that definition.
                        if (((BlockReference)_dD).OwnerId == _CurrentSpaceId) //blockreference is in current layout
                        {
                            BlockReference _bRef = (BlockReference)_dD;
                            DynamicBlockReferencePropertyCollection _blockProperties = _bRef.DynamicBlockReferencePropertyCollection;
                            for (int i = 0; i < _blockProperties.Count; i++)
                            {
                                DynamicBlockReferenceProperty property = _blockProperties[i];
                                // Both the type code and the name must match, so a property with
                                // the same name but a different type code is ignored.
                                if (property.PropertyTypeCode == 5 && property.PropertyName == _VisibilityName) //Visiblity
                                {
                                    String _propVal = (String)property.Value;
                                    // Values that differ only in letter case share one group. For
                                    // example, "Open" and "OPEN" both go under "OPEN".
                                    if (!_dDBVsRefIds.ContainsKey(_propVal.ToUpper()))
                                    {
                                        _dDBVsRefIds.Add(_propVal.ToUpper(), new ObjectIdCollection());
                                    }
                                    _dDBVsRefIds[_propVal.ToUpper()].Add(_id);
                                }
                            }
                        }
                    }
                }
                _dD.Close();
            }
            return _dDBVsRefIds;
        }

    }
}
