using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Parse
{
    public class ParseConfig
    {
    }
}
