/*
 * Supplies a drop-down list of string choices for an engine parameter when it is edited through a
 * TypeConverter. Each of the three overrides asks the private helper for the parameter's values:
 * allowed values give a list the user must pick from, recommended values give suggestions only,
 * and with neither the base StringConverter behavior applies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using HiveSharp.Engine;

namespace HiveSharp.UI.Model {
    internal class ParameterTypeConverter : StringConverter {

        private IParameter _param;

        public ParameterTypeConverter(IParameter param) {
            _param = param;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            bool exclusive = false;
            if (GetStandardValuesInternal(out exclusive) != null) {
                return true;
            }
            return base.GetStandardValuesSupported(context);
        }

        /// <summary>
        /// True only when non-empty allowed values exist; recommended values fall through to the
        /// base answer, so free text stays possible.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            bool exclusive = false;
            if (GetStandardValuesInternal(out exclusive) != null) {
                if (exclusive) {
                    return true;
                }
            }
            return base.GetStandardValuesExclusive(context);
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            bool exclusive = false;
            TypeConverter.StandardValuesCollection values = GetStandardValuesInternal(out exclusive);
            if (values != null) {
                return values;
            }
            return base.GetStandardValues(context);
        }

        /// <summary>
        /// Allowed values win over recommended ones, and an empty list counts as absent. Example:
        /// no allowed values and recommended values "a" and "b" give two entries with exclusive
        /// false.
        /// </summary>
        private TypeConverter.StandardValuesCollection GetStandardValuesInternal(out bool exclusive) {
            exclusive = false;
            List<String> result = null;
            if (_param.AllowedValues != null && _param.AllowedValues.Count > 0) {
                exclusive = true;
                result = _param.AllowedValues;
            } else if (_param.RecommendedValues != null && _param.RecommendedValues.Count > 0) {
                exclusive = false;
                result = _param.RecommendedValues;
            }
            if (result != null) {
                return new TypeConverter.StandardValuesCollection(result.ToArray());
            }
            return null;
        }

    }
}
