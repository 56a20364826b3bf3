namespace RenveNex
{
}
