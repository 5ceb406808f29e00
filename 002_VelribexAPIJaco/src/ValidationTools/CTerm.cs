namespace Velribex.API.Jaco.ValidationTools
{
    /// <summary>
    /// Terms repeated by every class of the API.
    /// </summary>
    internal class CTerm
    {
        internal const string Copyright_en = "Velribex inc -- Copyright 2006-2013 Velribex Incorporated. All rights reserved.";
        internal const string Copyright_fr = "Velribex inc -- Droits d'auteurs 2006-2013 Velribex Incorpore. Tous droits reserves.";
    }
}
