/*
 * Appends a list of enum member names and their Description texts to the description of each
 * schema property that has enum values. Apply walks every definition's properties, DescribeEnum
 * turns one property's values into lines, and GetDescription finds each member's
 * DescriptionAttribute by reflection.
 */
using QUASATOR.Common;
using Swashbuckle.Swagger;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.Filters
{
    /// <summary>
    /// 枚举说明
    /// </summary>
    public class EnumDocumentFilter : IDocumentFilter
    {
        /// <summary>
        /// 枚举说明
        /// </summary>
        /// <param name="swaggerDoc"></param>
        /// <param name="schemaRegistry"></param>
        /// <param name="apiExplorer"></param>
        public void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer)
        {
            foreach (var definition in swaggerDoc.definitions)
            {
                var schema = definition.Value;
                foreach (var property in schema.properties)
                {
                    var temp = property.Value;
                    var enums = temp.@enum;
                    if (enums != null && enums.Count > 0)
                    {
                        // Concatenating onto a null description yields just the enum text, so a
                        // property with no description still gets one.
                        temp.description += DescribeEnum(enums);
                    }

                }

            }
        }

        private static string DescribeEnum(IEnumerable<object> enums)
        {
            var enumDescriptions = new List<string>();
            Type enumType = null;

            foreach (var item in enums)
            {
                // The type comes from the first value only, and Enum.GetName requires an enum
                // type, so the values must be boxed members of a single enum.
                if (enumType == null) enumType = item.GetType();
                // A member A described as "x" yields "\r\n A(x),". The entries are then joined by
                // newlines, so two line breaks separate each one.
                enumDescriptions.Add($"\r\n {Enum.GetName(enumType, item)}({GetDescription(enumType, item)}),");
            }

            return $"{Environment.NewLine}{String.Join(Environment.NewLine, enumDescriptions)}";
        }

        /// <summary>
        /// 通过反射截取枚举元素中Description的描述文字
        /// </summary>
        /// <param name="t">枚举类型</param>
        /// <param name="value">元素值</param>
        /// <returns>返回截取描述</returns>
        private static string GetDescription(Type t, object value)
        {

            foreach (var v in t.GetMembers())
            {
                // GetEnumName returns null for a value the enum does not define, so no member
                // matches and the method returns an empty string.
                if (v.Name == t.GetEnumName(value))
                {
                    var objs = Attribute.GetCustomAttributes(v);
                    foreach (var o in objs)
                    {
                        if (o.GetType() == typeof(DescriptionAttribute))
                        {
                            return ((DescriptionAttribute)o).Description;
                        }
                    }
                }
            }
            return string.Empty;
        }
    }
}
