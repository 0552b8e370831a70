/*
 * A view receives the user it shows through a write-only property.
 */
using Drabelor.UserData;

namespace Drabelor.UI
{
    public interface IUserView
    {
        IUser User { set; }
    }
}
