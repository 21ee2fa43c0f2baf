/*
 * Agent row read from asterisk.users, pairing an extension with a display name.
 */
namespace SolteLor.Model;

public class User
{
    public string Extension { get; set; }
    public string Name { get; set; }
}
