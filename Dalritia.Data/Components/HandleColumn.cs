/*
 * HandleColumn names one property of its parent DataHandle's Type through the Expression string
 * and resolves it to a PropertyDescriptor each time it is asked. Parent can only be set inside the
 * assembly. Type and PropertyDescriptor both read through Parent, so they throw if no parent has
 * been assigned.
 */
#region using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Dalritia.Data.Components
{
    [TypeConverter(typeof(System.ComponentModel.StringConverter))]
    public class HandleColumn
    {
        #region Construction
        public HandleColumn()
        {
        }
        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataHandle Parent { get; internal set; }
            

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Type Type { get { return ( Parent.Type ); } }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PropertyDescriptor PropertyDescriptor 
        { 
            get 
            {
                // Returns null when the parent has no type or no expression is set. A name that
                // matches no property of the type also yields null, because the collection's name
                // indexer returns null.
                if ( ( Parent.Type != null ) && ( Expression != null ) )
                    return ( System.ComponentModel.TypeDescriptor.GetProperties(Type)[Expression] );
                return ( null );
            } 
        }
        #endregion

        #region public properties
        [DefaultValue(null)]
        [Description("Expression used to evaluate column value")]
        [Category("General")]
        public string Expression { get; set; }
        #endregion
    }
}
