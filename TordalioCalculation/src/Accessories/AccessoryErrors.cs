/*
 * Defines error codes for accessory calculations as consecutive negative integers, starting at
 * -997000 and rising by one for each following member.
 */
namespace  Tordalio.Accessories {

    enum AccessoryErrors {
        ErrorInitValue = -997000,
        ErrorBadTypeforMC = -996999,
        RECEIV_DesignException = -996998,
        SACC_OSDesignException = -996997,
        PACC_PCPDesignException = -996996,
        SACC_CPDesignException = -996995,
        SACC_OCADesignException = -996994,
        SACC_OCWDesignException = -996993,
        EFI_DesignException = -996992
    }

    
}
