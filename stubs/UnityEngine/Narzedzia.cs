// Stand-in for the Unity engine: wektory, matematyka, losowanie, dziennik, JSON i atrybuty, które wołają skrypty gry.
using System;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return Math.Clamp(value, 0f, 1f);
        }
    }

    public static class Random
    {
        static System.Random losowanie = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return losowanie.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Writes to standard output, where Unity's Debug.Log writes to the engine's console
            // and log.
            Console.WriteLine(message);
        }
    }

    // Jak JsonUtility w Unity: zapisuje i czyta pola publiczne; klasę bez konstruktora bezparametrowego tworzy bez konstruktora.
    public static class JsonUtility
    {
        static JsonSerializerOptions opcje = new JsonSerializerOptions()
        {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver() { Modifiers = { BezKonstruktora } }
        };

        static void BezKonstruktora(JsonTypeInfo typ)
        {
            if (typ.Kind == JsonTypeInfoKind.Object && typ.CreateObject == null)
            {
                typ.CreateObject = () => RuntimeHelpers.GetUninitializedObject(typ.Type);
            }
        }

        /// <summary>
        /// Unlike Unity's JsonUtility, this also writes public properties and skips private fields
        /// marked SerializeField, since that attribute has no effect here.
        /// </summary>
        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), opcje);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, opcje);
        }
    }

    public class SerializeField : Attribute
    {
    }

    public class SpaceAttribute : Attribute
    {
    }
}
