/*
 * Declares an empty Dictionary class with no fields or methods.
 */
namespace RaldeVik.MYSQL
{
    class Dictionary
    {

    }
}
