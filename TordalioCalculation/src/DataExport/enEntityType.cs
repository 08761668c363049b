/*
 * Lists the kinds of entities handled by data export, with undefined as the default zero value.
 */
using System;

namespace  Tordalio.DataExport {

    public enum enEntityType {
        undefined, 
        Category,
        Serie,
        Product,
        Document,
        Attribute,
        Special,
        Structure,
        AttributeGroup,
        DocumentGroup,
        Translation
    }
}
