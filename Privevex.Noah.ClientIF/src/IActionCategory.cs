/*
 * Reads the code, name, description, ear and icon path of one action category by connection
 * InstanceID.
 */
namespace Privevex.Noah.ClientIF
{
    public interface IActionCategory
    {  
        int       Code(int InstanceID);
	    string    Description(int InstanceID);
	    int       Ear(int InstanceID);
	    string    IconPath(int InstanceID);
	    string    Name(int InstanceID);
    }
}
