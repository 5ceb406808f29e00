using System.Collections.Generic;

namespace Velribex.API.Jaco.ValidationTools.Functionality
{
    /// <summary>
    /// Delegaté for the executeFunctionality define in CAbstactFunc
    /// </summary>
    /// <param name="param">the list of variable to pass</param>
    /// <returns>retun the result of a the functionality</returns>
    public delegate object ExecuteFunctionality(List<object> param);
}
