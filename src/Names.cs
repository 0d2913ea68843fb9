/*
 * Pool of first names, with a helper that picks one at random.
 */
using UnityEngine;

public static class Names
{
    public static string[] names = new string[]
    {
        "Ethan",
    "Edgar", "Rose", "Flipper", "Stem",
    "Eric",    "Adam",    "Muhammad", "Kel",    "Jon",        "Red",    "Ella", "Jennifer",        "Ben",    "Wayne",  "Wenton",
    "Kim", "Opal", "Tony", "Susan", "Kelly", "Gavin",
    "Michael", "Leon", "Chris", "John", "Steve",
    "Saara", "Sarah", "Zahra", "Louise", "Mary", "Axl", "Greg", "Felix", "Ian",
    "Ewan", "Tim", "Tom", "Brad", "Ahmed", "Corey", "Zain", "Mark", "Marl",

    "India", "Howard", "Pino",
        "Kevin", "Mel", "Vee", "Zelda", "Veronica", "Rose", "Gigi", "Rowan",
        "Michelle", "Amy", "Lala", "Paul", "Sally", "Kendra", "Aqeela", "Zaheer"
    };

    public static string GetRandomName()
    {
        // The int Range excludes the upper bound, so with the 64 entries the index runs from 0 to
        // 63. Any name listed twice is twice as likely to be picked.
        return names[Random.Range(0, names.Length)];
    }
}
